/// <summary>
/// A rectangle of usable floor on the main grid, in cells. Start and End are inclusive; StartY and
/// EndY are grid z. Saved as JSON in RoomsFile.json, so the fields are its keys.
/// </summary>
public class Room
{
    public int StartX;
    public int StartY;
    public int EndX;
    public int EndY;
    public int Width;
    public int Height;
    public int Size;

    public Room()
    {
    }

    public Room(int startX, int startY, int endX, int endY)
    {
        StartX = startX;
        StartY = startY;
        EndX = endX;
        EndY = endY;
        Width = EndX - StartX + 1;
        Height = EndY - StartY + 1;
        Size = Width * Height;
    }
}
