using UnityEngine;

public partial class InGameManager
{
    private const float LIGHT_HEIGHT = 10f;

    /// <summary>
    /// Replaces the casino lights: one point light above the middle of each room of the main grid,
    /// or of the whole grid when it has no rooms, reaching to the area's corners.
    /// </summary>
    public void CreateLights()
    {
        for (int i = 0; i < m_Lights.Count; i++)
        {
            GameObject.Destroy(m_Lights[i]);
        }
        m_Lights.Clear();

        if (MainGrid.Rooms.Count == 0)
        {
            AddLight(0, 0, MainGrid.GetRowsSize() - 1, MainGrid.GetColumnsSize() - 1);
        }

        for (int i = 0; i < MainGrid.Rooms.Count; i++)
        {
            Room room = MainGrid.Rooms[i];
            AddLight(room.StartX, room.StartY, room.EndX, room.EndY);
        }
    }

    /// <summary>
    /// Lights the inclusive cell rectangle of the main grid.
    /// </summary>
    private void AddLight(int startX, int startZ, int endX, int endZ)
    {
        Vector3 corner = MainGrid.GetCellWorldPos(startX, startZ);
        Vector3 centre = (corner + MainGrid.GetCellWorldPos(endX, endZ)) * 0.5f;

        GameObject lightObject = new GameObject("Casino Light");
        lightObject.transform.position = centre + new Vector3(0f, LIGHT_HEIGHT, 0f);

        Light light = lightObject.AddComponent<Light>();
        light.type = LightType.Point;
        light.range = Vector3.Distance(lightObject.transform.position, corner) + MainGrid.GetCellSize();

        m_Lights.Add(lightObject);
    }
}
