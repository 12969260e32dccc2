/*
 * Holds a list of rooms with a width and height defaulting to 500.
 */
using System.Collections.Generic;

public class RoomsContainer
{
    public int Width = 500;
    public int Height = 500;

    public List<Room> Rooms = new List<Room>();
}
