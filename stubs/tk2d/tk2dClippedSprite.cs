// Stand-in for 2D Toolkit's tk2dClippedSprite: a clipped sprite (only its type is used).
public class tk2dClippedSprite : tk2dBaseSprite
{
}
