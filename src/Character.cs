/*
 * Drives one casino visitor as a per-frame state machine: it picks a goal, follows an A* path cell
 * by cell, then plays at a game item or rests at a comfort item. Stamina links the states: playing
 * spends it and earns the player income, resting restores it, and DestinationDecision picks games
 * while stamina is positive and comfort items once it runs out. A goal cell is claimed through its
 * Occupancy before walking and released on leaving, interruption or death, while the target item's
 * ChangedListener is subscribed. Init must run before Update, since it sets the cell, path and
 * stamina.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Character : MonoBehaviour
{
    private enum CharacterBehaviour
    {
        None,
        Idle,
        Patrol,
        WalkAround,
        GoToGame,
        GoToComfort,
        PlayingGame,
        Relaxing
    }

    /// <summary>
    /// Debug cubes marking the current path; CreateTestPath fills the list and ClearTestPath
    /// destroys them.
    /// </summary>
    private readonly List<GameObject> m_ViewablePath = new List<GameObject>();

    /// <summary>
    /// Seconds between payouts while playing and between stamina gains while resting.
    /// </summary>
    private const int GAMBLING_INTERACTION_TIME = 10;
    private const int COMFORT_INTERACTION_TIME = 10;

    public GameObject Head;

    private Animator m_Animator;

    private Cell m_CurrentCell;

    private Cell m_Goal;
    /// <summary>
    /// Path returned by AStar, walked from the last index down to index 0, which is the goal.
    /// </summary>
    private List<AStar.Location> m_Locations;

    private Vector3 m_CurrentPosition;

    /// <summary>
    /// Index into m_Locations of the step currently being walked toward.
    /// </summary>
    private int m_LocationIndex;
    /// <summary>
    /// Set by AStar.GoToDestination through its ref argument; when it is true on arrival, the
    /// character plans again toward the same goal instead of using it.
    /// </summary>
    private bool m_SearchSameGoal;
    private float m_Speed;
    private float m_RotationalSpeed;

    /// <summary>
    /// m_Timer is the 0 to 1 lerp fraction of the current step; m_WaitTime counts down idle, play
    /// and rest periods in seconds.
    /// </summary>
    private float m_Timer;
    private float m_WaitTime;

    /// <summary>
    /// Set by Kill; once it is true, Update and DestinationDecision return at once.
    /// </summary>
    private bool m_ToDie;
    private float m_Stamina;
    private float m_MaxStamina;

    private Item m_CurrentGameItem;
    private PlaceableItem m_CurrentTargetPlaceableItem;
    private bool m_IsSad;

    public string CharacterName;
    public bool IsMale;

    private CharacterBehaviour m_CurrentBehaviour;
    /// <summary>
    /// For games this is a world position to face; for comfort items it holds Euler angles,
    /// assigned directly on arrival.
    /// </summary>
    private Vector3 m_GoalLookTarget;

    private EmotionCard m_EmotionCard;

    /// <summary>
    /// Transform of the chosen comfort access point, used to snap the character's position on
    /// arrival.
    /// </summary>
    private Transform m_SpecialTransform;

    private void Awake()
    {
        m_Animator = GetComponent<Animator>();

        m_EmotionCard = new EmotionCard(ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.emoticon_happy));
        m_EmotionCard.Target = gameObject;
    }

    public void Init()
    {
        SetStamina();

        // Up to eleven random picks look for a Normal cell; after that the grid is scanned row by
        // row, and with no Normal cell at all the character destroys itself.
        int tries = 10;
        var rows = InGameManager.Instance.MainGrid.GetRowsSize();
        var columns = InGameManager.Instance.MainGrid.GetColumnsSize();
        bool found;
        do
        {
            int x = UnityEngine.Random.Range(0, rows);
            int z = UnityEngine.Random.Range(0, columns);

            m_CurrentCell = InGameManager.Instance.MainGrid.GetCell(x, z);
            found = m_CurrentCell.cellType == Cell.CellType.Normal;
            tries--;

            if (tries < 0)
            {
                //most probably player has no available grid cells, let's just search one by one till we find one
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        m_CurrentCell = InGameManager.Instance.MainGrid.GetCell(i, j);
                        if (m_CurrentCell.cellType == Cell.CellType.Normal)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found) break;
                }

                if (!found)
                {
                    ForceDestroy();
                    return;
                }
            }
        } while (!found);

        // Plans the first goal and sets m_CurrentPosition to the start cell's world position,
        // which the next line uses.
        DestinationDecision();

        transform.position = m_CurrentPosition;

        // Per-character random speeds: m_Speed scales the step lerp and m_RotationalSpeed the turn
        // smoothing.
        m_Speed = UnityEngine.Random.Range(0.5f, 2.0f);
        m_RotationalSpeed = UnityEngine.Random.Range(1.0f, 3.0f);

        m_Animator.SetFloat("Blend", -1);
    }

    /// <summary>
    /// The animator state and time saved on disable are replayed on re-enable, so a character that
    /// is hidden and shown again resumes its animation where it stopped.
    /// </summary>
    private bool m_WasDisabled;
    private int m_CachedState;
    private float m_CachedTime;
    private void OnEnable()
    {
        if (m_WasDisabled)
            m_Animator.Play(m_CachedState, -1, m_CachedTime);
    }
    private void OnDisable()
    {
        m_WasDisabled = true;

        m_CachedState = m_Animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
        m_CachedTime = m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }

    private void Update()
    {
        if (m_ToDie) return;

        if (m_EmotionCard != null)
            m_EmotionCard.Update();

        switch (m_CurrentBehaviour)
        {
            // Idle waits the random time set in SetIdle, then starts walking toward a new goal.
            case CharacterBehaviour.Idle:
            {
                m_WaitTime -= Time.deltaTime;
                if (m_WaitTime <= 0)
                {
                    m_Animator.SetFloat("Blend", -1);
                    m_Animator.Play("Walk", -1, 0);

                    DestinationDecision();
                }
            }
            break;
            case CharacterBehaviour.Patrol:
                break;
            case CharacterBehaviour.WalkAround:
            {
                bool reachedDestination = WalkUpdate();
                if (reachedDestination)
                {
                    // After wandering, the character idles half the time and picks a new goal
                    // straight away the other half.
                    int rand = UnityEngine.Random.Range(0, 2);

                    if (rand == 0)
                    {
                        SetIdle();
                    }
                    else
                    {
                        m_Animator.SetFloat("Blend", -1);
                        m_Animator.Play("Walk", -1, 0);

                        DestinationDecision();
                    }
                }
            }
            break;
            case CharacterBehaviour.GoToGame:
            {
                bool reachedDestination = WalkUpdate();
                if (reachedDestination)
                {
                    // With m_SearchSameGoal set, arrival only triggers another path toward the
                    // same goal.
                    if (m_SearchSameGoal)
                    {
                        DestinationDecision();
                        return;
                    }

                    transform.LookAt(m_GoalLookTarget);

                    // Play is standing on Normal cells; other cell types get a random sit value of
                    // 0 or 1.
                    if (m_Goal.cellType == Cell.CellType.Normal)
                    {
                        m_Animator.Play("IDLE_Playing_Game_Standing", -1, 0);
                    }
                    else
                    {
                        m_Animator.SetFloat("Sit", Mathf.FloorToInt(UnityEngine.Random.Range(0, 2)));
                    }
                    
                    // The ToBeOccupied claim made when the goal was chosen becomes Occupied on
                    // arrival.
                    m_Goal.Occupancy = Cell.CharacterOccupancy.Occupied;
                    m_CurrentBehaviour = CharacterBehaviour.PlayingGame;
                    m_Animator.SetBool("GameFinished", false);

                    m_WaitTime = GAMBLING_INTERACTION_TIME;
                }
            }
            break;
            case CharacterBehaviour.GoToComfort:
            {
                bool reachedDestination = WalkUpdate();
                if (reachedDestination)
                {
                    if (m_SearchSameGoal)
                    {
                        DestinationDecision();
                        return;
                    }

                    // For comfort goals m_GoalLookTarget holds Euler angles rather than a point,
                    // so it is assigned as the rotation.
                    transform.eulerAngles = m_GoalLookTarget;

                    if (m_CurrentTargetPlaceableItem.SpecialAccessPoint.Count > 0 && m_SpecialTransform != null)
                    {
                        //Change the current position cuz things wont always be alligned the way we want it.
                        transform.position = m_SpecialTransform.position;
                    }

                    m_Animator.Play(IsMale ? "Relaxing_Male" : "Relaxing_Female", -1, 0);
                    m_Goal.Occupancy = Cell.CharacterOccupancy.Occupied;
                    m_CurrentBehaviour = CharacterBehaviour.Relaxing;
                    m_WaitTime = COMFORT_INTERACTION_TIME;

                    // A resting particle effect at the head position, destroyed after two seconds.
                    var particleSystemsGO = Instantiate(Resources.Load<GameObject>("Prefabs/Particles/Resting"));
                    particleSystemsGO.transform.position = Head.transform.position;

                    Destroy(particleSystemsGO, 2f);
                }
            }
            break;
            case CharacterBehaviour.PlayingGame:
            {
                // After each GAMBLING_INTERACTION_TIME seconds of play, stamina drops by 1 plus
                // the item level, floored at 0, and the player earns (BASE_INCOME + 50 × level) ×
                // the income multiplier; e.g. a level-2 item costs 3 stamina per round.
                m_WaitTime -= Time.deltaTime;
                if (m_WaitTime <= 0)
                {
                    m_Stamina -= 1 + m_CurrentGameItem.Level;
                    if (m_Stamina < 0) m_Stamina = 0;

                    AccountManager.Instance.ChangeBalance((InGameManager.BASE_INCOME + 10 * m_CurrentGameItem.Level * 5) * BuffManager.Instance.IncomeMultiplier);
                    m_WaitTime = GAMBLING_INTERACTION_TIME;

                    m_IsSad = false;
                    // One round in ten makes the character sad, and it leaves even with stamina
                    // left; otherwise it keeps playing until its stamina is spent.
                    int rand = UnityEngine.Random.Range(0, 10);
                    if (rand == 0)
                    {
                        m_IsSad = true;

                        var emotion = ResourcesManager.GameTexture.emoticon_sad;
                        m_EmotionCard.SetSprite(ResourcesManager.Instance.GetSprite(emotion));
                        m_EmotionCard.Show();
                    }
                    else if (m_Stamina > 0) return;

                    m_Goal.Occupancy = Cell.CharacterOccupancy.None;
                    m_Animator.SetBool("GameFinished", true);
                    m_Animator.SetFloat("Blend", -1);
                    m_Animator.Play("Walk", -1, 0);

                    // m_IsSad is still set for the check in DestinationDecision that handles a sad
                    // character whose own cell is the only free game cell.
                    DestinationDecision();
                }
            }
            break;
            case CharacterBehaviour.Relaxing:
            {
                m_WaitTime -= Time.deltaTime;
                if (m_WaitTime <= 0)
                {
                    // Each rest period adds the item's Comfort divided by COMFORT_PER_STAMINA;
                    // once stamina reaches the maximum, it is reset to full and a new goal is
                    // chosen.
                    m_Stamina += m_CurrentTargetPlaceableItem.ItemData.Comfort / InGameManager.COMFORT_PER_STAMINA;
                    m_WaitTime = COMFORT_INTERACTION_TIME;

                    if (m_Stamina < m_MaxStamina) return;

                    SetStamina();
                    m_Goal.Occupancy = Cell.CharacterOccupancy.None;
                    DestinationDecision();
                }
            }
            break;
        }
    }

    private bool WalkUpdate()
    {
        bool reachedDestination = false;

        if (m_Locations.Count > 0)
        {
            // The timer is clamped to 1, so the step ends exactly on the target position and the
            // equality check below can match.
            m_Timer = Mathf.Min(1, m_Timer + Time.deltaTime * m_Speed);
            transform.position = Vector3.Lerp(m_CurrentPosition, m_Locations[m_LocationIndex].Position, m_Timer);

            // Facing follows the flattened direction from the step start and turns gradually at
            // m_RotationalSpeed.
            Vector3 lookRot = (transform.position - m_CurrentPosition);
            lookRot.y = 0.0f;
            Quaternion q = Quaternion.LookRotation(lookRot);
            transform.rotation = Quaternion.Lerp(transform.rotation, q, Time.deltaTime * m_RotationalSpeed);

            // At the end of a step, the character's cell becomes that location's cell and the next
            // step starts from its world position; reaching index 0 ends the path.
            if (m_Timer == 1)
            {
                m_CurrentCell = m_Locations[m_LocationIndex].Cell;
                m_CurrentPosition = InGameManager.Instance.MainGrid.GetCellWorldPos(m_CurrentCell.CoordX, m_CurrentCell.CoordZ);

                if (m_LocationIndex > 0)
                {
                    m_LocationIndex--;
                }
                else
                {
                    m_Locations.Clear();

                    reachedDestination = true;
                }

                m_Timer = 0;
            }
        }
        return reachedDestination;
    }

    private void DestinationDecision()
    {
        //Overwrite to die if required.
        if (m_ToDie) return;

        // The previous target's listener is dropped first, and only the branches below that pick a
        // target subscribe again.
        if (m_CurrentTargetPlaceableItem != null)
        {
            m_CurrentTargetPlaceableItem.ChangedListener -= GoalInterrupted;
        }

        bool gotGoal = false;
        if (!m_SearchSameGoal)
        {
            // With stamina left, every free, non-wall access cell of every game item is a
            // candidate, and each is tagged with its item so that the choice leads back to it.
            if (m_Stamina > 0)
            {
                var casinoGames = new List<Cell>();
                for (int i = 0; i < InGameManager.Instance.GameItems.Count; i++)
                {
                    for (int j = 0; j < InGameManager.Instance.GameItems[i].AccessPoints.Count; j++)
                    {
                        var goalCandidate = GetCellOnGrid(InGameManager.Instance.GameItems[i].AccessPoints[j]);

                        if (goalCandidate == null) continue;

                        if (goalCandidate.Occupancy == Cell.CharacterOccupancy.None && goalCandidate.cellType != Cell.CellType.Wall)
                        {
                            goalCandidate.ParentPlaceableItem = InGameManager.Instance.GameItems[i];

                            casinoGames.Add(goalCandidate);
                        }
                    }
                }

                if (casinoGames.Count > 0)
                {
                    // A sad character whose own cell is the only free game cell keeps playing
                    // there instead of walking: the cell is claimed again and the play timer
                    // restarts without a new path.
                    if (m_IsSad && casinoGames.Count == 1 && casinoGames[0] == m_CurrentCell)
                    {
                        m_CurrentBehaviour = CharacterBehaviour.PlayingGame;
                        m_Animator.SetBool("GameFinished", false);

                        m_WaitTime = GAMBLING_INTERACTION_TIME;

                        m_Goal = GetCellOnGrid(casinoGames[0]);

                        m_CurrentTargetPlaceableItem.ChangedListener += GoalInterrupted;

                        m_Goal.Occupancy = Cell.CharacterOccupancy.ToBeOccupied;

                        if (m_Goal.cellType == Cell.CellType.Normal)
                        {
                            m_Animator.Play("IDLE_Playing_Game_Standing", -1, 0);
                        }
                        else
                        {
                            m_Animator.SetFloat("Sit", Mathf.FloorToInt(UnityEngine.Random.Range(0, 2)));
                        }

                        return;
                    }

                    // Random candidates are drawn without replacement until one differs from the
                    // current cell, e.g. with candidates [current, A], drawing current first
                    // removes it and the next draw must be A.
                    Cell casinoGame = null;
                    do
                    {
                        int rand = UnityEngine.Random.Range(0, casinoGames.Count);

                        if(rand < casinoGames.Count)
                        {
                            casinoGame = casinoGames[rand];

                            m_Goal = GetCellOnGrid(casinoGame);
                            casinoGames.RemoveAt(rand);
                        }
                        else
                        {
                            // Only the current cell was free: there is no game to go to.
                            casinoGame = null;
                            break;
                        }
                    } while (m_CurrentCell == m_Goal);

                    if (casinoGame == null)
                    {
                        // With no other game to go to, the character idles and decides again when
                        // the wait ends.
                        SetIdle();
                        return;
                    }

                    m_Locations = AStar.Instance.GoToDestination(m_CurrentCell, m_Goal, ref m_SearchSameGoal);
                    gotGoal = true;
                    m_GoalLookTarget = casinoGame.ParentPlaceableItem.ItemPosition;
                    m_CurrentTargetPlaceableItem = casinoGame.ParentPlaceableItem;
                    m_CurrentGameItem = casinoGame.ParentPlaceableItem.ItemData;

                    m_CurrentTargetPlaceableItem.ChangedListener += GoalInterrupted;

                    // The ToBeOccupied claim makes other characters skip this cell while this one
                    // walks to it.
                    m_Goal.Occupancy = Cell.CharacterOccupancy.ToBeOccupied;
                    m_CurrentBehaviour = CharacterBehaviour.GoToGame;
                }
            }
            else
            {
                // Out of stamina, the first free, non-wall access cell across the comfort items,
                // in list order, becomes the goal, with no random pick.
                for (int i = 0; i < InGameManager.Instance.ComfortItems.Count; i++)
                {
                    for (int j = 0; j < InGameManager.Instance.ComfortItems[i].AccessPoints.Count; j++)
                    {
                        var goalCandidate = GetCellOnGrid(InGameManager.Instance.ComfortItems[i].AccessPoints[j]);

                        if (goalCandidate == null) continue;

                        if (goalCandidate.Occupancy == Cell.CharacterOccupancy.None && goalCandidate.cellType != Cell.CellType.Wall)
                        {
                            m_Goal = GetCellOnGrid(InGameManager.Instance.ComfortItems[i].AccessPoints[j]);
                            m_Locations = AStar.Instance.GoToDestination(m_CurrentCell, m_Goal, ref m_SearchSameGoal);
                            m_CurrentTargetPlaceableItem = InGameManager.Instance.ComfortItems[i];
                            m_CurrentTargetPlaceableItem.ChangedListener += GoalInterrupted;

                            // Items with special access points supply one transform per access
                            // point, indexed like AccessPoints; its rotation becomes the facing on
                            // arrival, and otherwise the item's own rotation is used.
                            if(m_CurrentTargetPlaceableItem.SpecialAccessPoint.Count > 0)
                            {
                                m_SpecialTransform = InGameManager.Instance.ComfortItems[i].SpecialAccessPoint[j];
                                if (m_SpecialTransform != null)
                                    m_GoalLookTarget = m_SpecialTransform.transform.eulerAngles;
                            }
                            else
                            {
                                m_GoalLookTarget = InGameManager.Instance.ComfortItems[i].GameObj.transform.eulerAngles;
                            }

                            gotGoal = true;

                            m_Goal.Occupancy = Cell.CharacterOccupancy.ToBeOccupied;
                            m_CurrentBehaviour = CharacterBehaviour.GoToComfort;

                            break;
                        }
                    }
                    if (gotGoal) break;
                }
            }

            // With no goal found, the character shows a confused emoticon if it has stamina left
            // and a bored one if not, then wanders to a random destination.
            if (!gotGoal)
            {
                int emotionSpriteIndex = m_Stamina > 0 ? (int) ResourcesManager.GameTexture.emoticon_confused : (int) ResourcesManager.GameTexture.emoticon_bored;
                m_EmotionCard.SetSprite(ResourcesManager.Instance.GetSprite((ResourcesManager.GameTexture)emotionSpriteIndex));
                m_EmotionCard.Show();

                m_Locations = AStar.Instance.DecideRandomDestination(m_CurrentCell);

                //this shouldn't happen, but if the character goes to a position that it does not have a target to, it should die
                if (m_Locations == null)
                {
                    ForceDestroy();
                    return;
                }

                m_CurrentBehaviour = CharacterBehaviour.WalkAround;
            }
            else
            {
                // A chosen goal shows a happy emoticon one time in ten.
                int randEmote = UnityEngine.Random.Range(0, 10);
                if (randEmote == 0)
                {
                    var emotion = ResourcesManager.GameTexture.emoticon_happy;
                    m_EmotionCard.SetSprite(ResourcesManager.Instance.GetSprite(emotion));
                    m_EmotionCard.Show();
                }
            }
        }
        else
        {
            // Resuming the same goal re-paths to it; if that fails, the claim is released and the
            // character wanders.
            m_Locations = AStar.Instance.GoToDestination(m_CurrentCell, m_Goal, ref m_SearchSameGoal);

            //this shouldn't happen, but if the character goes to a position that it does not have a target to, it should die
            if (m_Locations == null)
            {
                m_Goal.Occupancy = Cell.CharacterOccupancy.None;
                m_Locations = AStar.Instance.DecideRandomDestination(m_CurrentCell);

                m_CurrentBehaviour = CharacterBehaviour.WalkAround;
            }
            else
            {
                // Still bound for the same item: its changes are heard again.
                m_CurrentTargetPlaceableItem.ChangedListener += GoalInterrupted;
            }
        }

        // Up to ten more attempts at a random destination are made, releasing the goal claim each
        // time; a character still without a path, or with an empty one, is destroyed.
        int emergencyCounter = 10;
        while (m_Locations == null && emergencyCounter > 0)
        {
            emergencyCounter--;

            m_Goal.Occupancy = Cell.CharacterOccupancy.None;
            m_Locations = AStar.Instance.DecideRandomDestination(m_CurrentCell);

            m_CurrentBehaviour = CharacterBehaviour.WalkAround;
        }

        if (m_Locations == null || m_Locations.Count == 0)
        {
            ForceDestroy();
            return;
        }

        // Each successful decision restarts the walk from the end of the new path at the current
        // cell's world position and resets the animations to walking.
        m_LocationIndex = m_Locations.Count - 1;
        m_CurrentPosition = InGameManager.Instance.MainGrid.GetCellWorldPos(m_CurrentCell.CoordX, m_CurrentCell.CoordZ);

        ResetAnims();
    }

    /// <summary>
    /// Drops the item listener, releases the goal claim through Kill, removes the character from
    /// the manager's list, then destroys its GameObject.
    /// </summary>
    public void ForceDestroy()
    {
        if (m_CurrentTargetPlaceableItem != null)
        {
            m_CurrentTargetPlaceableItem.ChangedListener -= GoalInterrupted;
        }

        CharacterManager.Instance.CharacterList.Remove(this);

        Kill();

        Destroy(gameObject);
    }

    /// <summary>
    /// Debug aid that places a randomly coloured cube at each path location, replacing any previous
    /// cubes.
    /// </summary>
    private void CreateTestPath()
    {
        ClearTestPath();

        Color col = new Color(UnityEngine.Random.Range(0, 255) / 255.0f, UnityEngine.Random.Range(0, 255) / 255.0f, UnityEngine.Random.Range(0, 255) / 255.0f);

        for (int i = 0; i < m_Locations.Count; i++)
        {
            GameObject cube = Instantiate(Resources.Load<GameObject>("TestCube"));
            cube.transform.position = m_Locations[i].Position;
            cube.GetComponent<MeshRenderer>().material.color = col;

            m_ViewablePath.Add(cube);
        }
    }

    /// <summary>
    /// Raised by the target item's ChangedListener; goalSold is only logged, and the character
    /// plans again either way.
    /// </summary>
    private void GoalInterrupted(bool goalSold)
    {
        Debug.Log(goalSold);
        // The claimed cell is freed before a new goal is chosen.
        if (m_Goal != null) m_Goal.Occupancy = Cell.CharacterOccupancy.None;
        DestinationDecision();
        ResetAnims();
    }

    private void ResetAnims()
    {
        m_Animator.SetFloat("Sit", -1);
        m_Animator.SetBool("GameFinished", false);
        m_Animator.Play("Walk", -1, 0);
    }

    private void SetIdle()
    {
        // Waits 1 to 10 seconds; Blend becomes 1 or 2, since the int overload of Random.Range
        // excludes its upper bound.
        m_WaitTime = UnityEngine.Random.Range(1.0f, 10.0f);
        m_CurrentBehaviour = CharacterBehaviour.Idle;

        m_Animator.SetFloat("Blend", UnityEngine.Random.Range(1, 3));
    }

    public void SetAvatar()
    {
        m_Animator.SetFloat("Blend", 2);
    }

    private void ClearTestPath()
    {
        for (int i = 0; i < m_ViewablePath.Count; i++)
        {
            Destroy(m_ViewablePath[i]);
        }

        m_ViewablePath.Clear();
    }

    /// <summary>
    /// Stops all further updates and decisions, releases the claimed cell and destroys the emotion
    /// card; the GameObject itself is left for the caller to destroy.
    /// </summary>
    public void Kill()
    {
        m_ToDie = true;
        if (m_Goal != null) m_Goal.Occupancy = Cell.CharacterOccupancy.None;
        m_EmotionCard.Destroy();
    }

    public void UpdateMaxStaminaLevels(float value)
    {
        m_MaxStamina = value;
    }

    /// <summary>
    /// Fraction of full stamina, e.g. 1.5 out of 3 gives 0.5.
    /// </summary>
    public float GetStaminaPercentage()
    {
        return m_Stamina / m_MaxStamina;
    }

    public string GetStaminaToString()
    {
        return Mathf.RoundToInt(m_Stamina) + " / " + Mathf.RoundToInt(m_MaxStamina);
    }

    /// <summary>
    /// Maximum stamina is 3 plus 0.25 per gambler level above 1, e.g. level 5 gives 4, and current
    /// stamina is refilled to it.
    /// </summary>
    public void SetStamina()
    {
        m_MaxStamina = 3f + (AccountManager.Instance.GamblerLV - 1) * 0.25f;
        m_Stamina = m_MaxStamina;
    }

    public void ChangeCurrentStamina(float stamina)
    {
        m_Stamina = stamina;
    }

    /// <summary>
    /// Maps a cell to the one the main grid returns for the same coordinates, so occupancy and
    /// parent changes are made on that grid cell.
    /// </summary>
    private Cell GetCellOnGrid(Cell cell)
    {
        return InGameManager.Instance.MainGrid.GetCell(cell.CoordX, cell.CoordZ);
    }

    /// <summary>
    /// Display label; None maps to a smiley, and unlisted values fall back to the enum name.
    /// </summary>
    public string GetCurrentBehaviour()
    {
        switch (m_CurrentBehaviour)
        {
            case CharacterBehaviour.None:
                return ":)";
            case CharacterBehaviour.Idle:
                return "Idling";
            case CharacterBehaviour.Patrol:
                return "Patrolling";
            case CharacterBehaviour.WalkAround:
                return "Wandering";
            case CharacterBehaviour.GoToGame:
                return "Heading for game";
            case CharacterBehaviour.GoToComfort:
                return "Looking to rest";
            case CharacterBehaviour.PlayingGame:
                return "Gambling";
            case CharacterBehaviour.Relaxing:
                return "Relaxing";
            default:
                return m_CurrentBehaviour.ToString();
        }
    }
}
