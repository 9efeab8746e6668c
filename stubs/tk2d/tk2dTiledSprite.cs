// Stand-in for 2D Toolkit's tk2dTiledSprite: a tiled sprite (only its type is used).
public class tk2dTiledSprite : tk2dBaseSprite
{
}
