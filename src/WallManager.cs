/*
 * Builds, resizes, retextures and shows the walls of the casino grid. Start must run first: it
 * loads the thick wall prefab that CreateWall and AddOuterWall clone, and it reads the saved wall
 * height. AddOuterRoomWall surrounds each room's cells with walls and AddOuterWall lines the grid
 * border. Both mark each used cell as Wall and skip cells already marked, so no cell gets two
 * walls. ResizeWalls stores a new height, and Update then eases the listed outer walls and the
 * walls in WallList towards it over two seconds. NextResizeWallStep toggles between a low height
 * and the full height.
 */
using System.Collections.Generic;
using UnityEngine;

public class WallManager
{
   #region SINGLETON PATTERN

   private static WallManager s_Instance;

   #endregion

   // Asset references
   private GameObject m_ThickWallData;
   private GameObject m_DoorWallData;

   /// <summary>
   /// Parent of all outer walls. UpdateWallTexture goes through its children, so walls placed by
   /// AddOuterWall are retextured even though they are not in OuterWallList.
   /// </summary>
   public GameObject OuterWallContainer;
   public Mesh WallDoorMeshData;

   /// <summary>
   /// Looked up on every access; a missing "wall_Thick" key throws.
   /// </summary>
   public Item DefaultWall
   {
      get { return ItemManager.Instance.ItemDictionary["wall_Thick"]; }
   }

   /// <summary>
   /// ReSizing runs the height animation in Update; Idle leaves scales alone.
   /// </summary>
   private enum SizingState { Idle, ReSizing };

   private SizingState m_CurrentSizingState;
   private float m_ResizingTimer;
   private const float RESIZE_TIME = 2;
   /// <summary>
   /// Height the walls ease towards; 0 means it has not yet been read from PlayerPrefs.
   /// </summary>
   private float m_TargetSize;
   /// <summary>
   /// Height at the start of the current animation.
   /// </summary>
   private float m_PreviousSize;
   private const string WALL_HEIGHT = "WALL_HEIGHT";
   private const float DEFAULT_SIZE = 1.0f;

   public List<Wall> WallList = new List<Wall>();
   /// <summary>
   /// Walls made by CreateWall, the only outer walls that Update resizes and Show toggles.
   /// </summary>
   public List<GameObject> OuterWallList = new List<GameObject>();
   public List<Mesh> WallMeshList = new List<Mesh>();

   public WallManager()
   {

   }

   // Uses the 'return' keyword that only allows us to read (but not set) a value
   public static WallManager Instance
   {
      get
      {
         if (s_Instance == null)
         {
            s_Instance = new WallManager();
         }

         return s_Instance;
      }
   }

   public bool IsAtDefault
   {
      get
      {
         // Check in case we havent initialised m_TargetSize
         if (m_TargetSize == 0)
         {
            SetStartingSize();
         }
         return m_TargetSize >= DEFAULT_SIZE;
      }
   }

   public void Start()
   {
      // The default wall's shared mesh goes first in WallMeshList.
      WallMeshList.Add(DefaultWall.Prefab.GetComponent<MeshFilter>().sharedMesh);

      m_ThickWallData = Resources.Load("Prefabs/wall_Thick") as GameObject;

      SetStartingSize();
   }

   void SetStartingSize()
   {
      // Previous and target both take the stored height. A ReSizing run started here therefore
      // holds every wall at that height for two seconds instead of animating.
      m_PreviousSize = m_TargetSize = PlayerPrefs.HasKey(WALL_HEIGHT) ? PlayerPrefs.GetFloat(WALL_HEIGHT) : DEFAULT_SIZE;
      if (!IsAtDefault)
      {
         m_CurrentSizingState = SizingState.ReSizing;
      }
   }

   public void Update()
   {
      switch (m_CurrentSizingState)
      {
         case SizingState.Idle:

            break;

         case SizingState.ReSizing:
            // Mathf.Lerp clamps the factor, so heights stop at the target. Going from 1.0 to 0.3,
            // at 0.5 s the factor is 0.25 and the height 0.825. Only the y scale changes.
            m_ResizingTimer += Time.deltaTime;

            for (int i = 0; i < OuterWallList.Count; i++)
            {
               Vector3 scale = OuterWallList[i].transform.localScale;

               float height = Mathf.Lerp(m_PreviousSize, m_TargetSize, m_ResizingTimer / RESIZE_TIME);

               OuterWallList[i].transform.localScale = new Vector3(scale.x, height, scale.z);
            }

            for (int i = 0; i < WallList.Count; i++)
            {
               Vector3 scale = WallList[i].GameObj.transform.localScale;

               float height = Mathf.Lerp(m_PreviousSize, m_TargetSize, m_ResizingTimer / RESIZE_TIME);

               WallList[i].GameObj.transform.localScale = new Vector3(scale.x, height, scale.z);
            }

            // Finishing does not reset the timer; ResizeWalls does.
            if (m_ResizingTimer >= RESIZE_TIME)
            {
               m_CurrentSizingState = SizingState.Idle;
            }
            break;
      }
   }

   /// <summary>
   /// Toggles between 0.3 and the default by exact comparison; if the target holds any other value,
   /// this does nothing.
   /// </summary>
   public void NextResizeWallStep()
   {
      if (m_TargetSize == 0.3f)
      {
         ResizeWalls(DEFAULT_SIZE);
      }
      else if (m_TargetSize == DEFAULT_SIZE)
      {
         ResizeWalls(0.3f);
      }
   }

   /// <summary>
   /// Starting from the height reached so far keeps a change made mid-animation smooth. Interrupted
   /// after 1 s of a 1.0 to 0.3 run, the new run starts at 0.65. After a finished run, the clamped
   /// factor gives the old target.
   /// </summary>
   public void ResizeWalls(float size)
   {
      PlayerPrefs.SetFloat(WALL_HEIGHT, size);
      m_PreviousSize = Mathf.Lerp(m_PreviousSize, m_TargetSize, m_ResizingTimer / RESIZE_TIME); // Set previous size to compensate for if interrupted
      m_TargetSize = size;
      m_ResizingTimer = 0;
      m_CurrentSizingState = SizingState.ReSizing;
   }

   /// <summary>
   /// Returns the first wall on cell (x, z), or null if there is none.
   /// </summary>
   public Wall FindWall(int x, int z)
   {
      Wall foundWall = null;

      // Loop through our wall list
      for (int i = 0; i < WallList.Count; i++)
      {
         Wall compareWall = WallList[i];

         if (compareWall.OnGridPosition.x == x && compareWall.OnGridPosition.z == z)
         {
            foundWall = compareWall;
            break;
         }
      }

      return foundWall;
   }

   /// <summary>
   /// Only the outer walls are destroyed and cleared; WallList is kept. A room's StartY and EndY
   /// give the z range, bounds included.
   /// </summary>
   public void AddOuterRoomWall(List<Room> rooms, Grid grid)
   {
      if (OuterWallContainer != null)
      {
         GameObject.Destroy(OuterWallContainer);
         OuterWallList.Clear();
      }

      OuterWallContainer = new GameObject("OuterWallContainer");

      for (int i = 0; i < rooms.Count; i++)
      {
         Room room = rooms[i];

         for (int x = room.StartX; x <= room.EndX; x++)
         {
            for (int z = room.StartY; z <= room.EndY; z++)
            {
               // All eight neighbours are tried. CreateWall skips cells already marked Wall, so a
               // cell bordering several room cells gets one wall.
               CreateWall(grid, x - 1, z - 1);
               CreateWall(grid, x + 1, z - 1);
               CreateWall(grid, x - 1, z);
               CreateWall(grid, x + 1, z);
               CreateWall(grid, x, z - 1);
               CreateWall(grid, x, z + 1);
               CreateWall(grid, x - 1, z + 1);
               CreateWall(grid, x + 1, z + 1);
            }
         }
      }
   }

   private void CreateWall(Grid grid, int x, int z)
   {
      // x is checked against the row count and z against the column count; cells outside are
      // skipped.
      if (x < 0 || z < 0 || x > grid.GetRowsSize() - 1 || z > grid.GetColumnsSize() - 1)
      {
         return;
      }

      Cell.CellType cellType = grid.GetCell(x, z).cellType;

      if (cellType == Cell.CellType.None || cellType == Cell.CellType.Wall || cellType == Cell.CellType.Occupied)
      {
         return;
      }

      float cellSize = grid.GetCellSize();

      GameObject wall = GameObject.Instantiate(m_ThickWallData);

      wall.transform.position = grid.GetCellWorldPos(x, z);
      // New walls take the current target height, not the height reached mid-animation.
      wall.transform.localScale = new Vector3(wall.transform.localScale.x * cellSize, m_TargetSize, wall.transform.localScale.z * cellSize);
      wall.transform.parent = OuterWallContainer.transform;

      grid.GetCell(x, z).cellType = Cell.CellType.Wall;

      OuterWallList.Add(wall);
   }

   /// <summary>
   /// Setting sharedMaterial changes the material asset itself, so every object using it shows the
   /// new texture.
   /// </summary>
   public void UpdateWallTexture(ResourcesManager.GameTexture tex)
   {
      Texture texture = ResourcesManager.Instance.GetTexture(tex);

      for (int i = 0; i < OuterWallContainer.transform.childCount; i++)
      {
         if (OuterWallContainer.transform.GetChild(i).GetComponent<Renderer>() != null)
         {
            OuterWallContainer.transform.GetChild(i).GetComponent<Renderer>().sharedMaterial.mainTexture = texture;
         }
      }

      for (int i = 0; i < WallList.Count; i++)
      {
         if (WallList[i].Renderer != null)
         {
            WallList[i].Renderer.sharedMaterial.mainTexture = texture;
         }
      }
   }

   public void UpdateWallTexture(string tex)
   {
      // Resources.Load returns null when nothing is at that path, and that null is then assigned
      // as the texture.
      Texture texture = Resources.Load<Texture>(tex);

      for (int i = 0; i < OuterWallContainer.transform.childCount; i++)
      {
         if (OuterWallContainer.transform.GetChild(i).GetComponent<Renderer>() != null)
         {
            OuterWallContainer.transform.GetChild(i).GetComponent<Renderer>().sharedMaterial.mainTexture = texture;
         }
      }

      for (int i = 0; i < WallList.Count; i++)
      {
         if (WallList[i].Renderer != null)
         {
            WallList[i].Renderer.sharedMaterial.mainTexture = texture;
         }
      }
   }

   public void AddOuterWall(Grid grid)
   {
      // rows is the last index, and the same range is used on both axes, so the ring fits a square
      // grid of that size.
      int rows = grid.GetRowsSize() - 1;
      float cellSize = grid.GetCellSize();

      OuterWallContainer = new GameObject();
      OuterWallContainer.name = "OuterWallContainer";

      for (int x = 0; x < rows + 1; x++)
      {
         if (grid.GetCell(x, 0).cellType != Cell.CellType.Wall)
         {
            GameObject wallHolder = GameObject.Instantiate(m_ThickWallData);

            // Cell centres sit half a cell in: with cell size 2, index 3 lands at 7. These walls
            // keep the prefab's height and are not added to OuterWallList, so Update and Show
            // leave them alone.
            wallHolder.transform.position = new Vector3((x * cellSize) + (cellSize * 0.5f), 0, (0 * cellSize) + (cellSize * 0.5f));
            wallHolder.transform.localScale = new Vector3(wallHolder.transform.localScale.x * cellSize, wallHolder.transform.localScale.y, wallHolder.transform.localScale.z * cellSize);
            wallHolder.transform.parent = OuterWallContainer.transform;
            // Corners are marked on the first pass, so the later edge checks skip them.
            grid.GetCell(x, 0).cellType = Cell.CellType.Wall;
         }

         if (grid.GetCell(x, rows).cellType != Cell.CellType.Wall)
         {
            GameObject wallHolder = GameObject.Instantiate(m_ThickWallData);
            wallHolder.transform.position = new Vector3((x * cellSize) + (cellSize * 0.5f), 0, (rows * cellSize) + (cellSize * 0.5f));
            wallHolder.transform.localScale = new Vector3(wallHolder.transform.localScale.x * cellSize, wallHolder.transform.localScale.y, wallHolder.transform.localScale.z * cellSize);
            wallHolder.transform.parent = OuterWallContainer.transform;
            grid.GetCell(x, rows).cellType = Cell.CellType.Wall;
         }

         if (grid.GetCell(0, x).cellType != Cell.CellType.Wall)
         {
            GameObject wallHolder = GameObject.Instantiate(m_ThickWallData);

            wallHolder.transform.position = new Vector3((0 * cellSize) + (cellSize * 0.5f), 0, (x * cellSize) + (cellSize * 0.5f));
            wallHolder.transform.localScale = new Vector3(wallHolder.transform.localScale.x * cellSize, wallHolder.transform.localScale.y, wallHolder.transform.localScale.z * cellSize);
            wallHolder.transform.parent = OuterWallContainer.transform;
            grid.GetCell(0, x).cellType = Cell.CellType.Wall;
         }

         if (grid.GetCell(rows, x).cellType != Cell.CellType.Wall)
         {
            GameObject wallHolder = GameObject.Instantiate(m_ThickWallData);

            wallHolder.transform.position = new Vector3((rows * cellSize) + (cellSize * 0.5f), 0, (x * cellSize) + (cellSize * 0.5f));
            wallHolder.transform.localScale = new Vector3(wallHolder.transform.localScale.x * cellSize, wallHolder.transform.localScale.y, wallHolder.transform.localScale.z * cellSize);
            wallHolder.transform.parent = OuterWallContainer.transform;
            grid.GetCell(rows, x).cellType = Cell.CellType.Wall;
         }
      }
   }

   /// <summary>
   /// Toggles the outer walls in OuterWallList and every wall in WallList.
   /// </summary>
   public void Show(bool show)
   {
      for (int i = 0; i < OuterWallList.Count; i++)
      {
         OuterWallList[i].SetActive(show);
      }

      for (int i = 0; i < WallList.Count; i++)
      {
         WallList[i].GameObj.SetActive(show);
      }
   }
}
