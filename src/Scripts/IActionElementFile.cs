// A document that a Story can be loaded from (Story.Load).
public interface IActionElementFile
{
	bool Load();
}
