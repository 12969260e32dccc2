using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton owning the buff catalogue. Buff ids are indexes into BuffList.
/// </summary>
public class BuffManager
{
    public const int MAX_STORE_NUM = 3;
    public const int MAX_ACTIVE_NUM = 1;

    private static BuffManager s_Instance = null;

    public List<Buff> BuffList;

    public List<Buff> ActiveBuffList;

    /// <summary>
    /// Holds buff ids per slot. -1 marks an empty slot, as written by RemoveStoredBuff and looked
    /// for by StoreBuffID.
    /// </summary>
    public int[] StoredBuffArray;

    public int ActiveBuffId;

    /// <summary>
    /// What each payment of a customer at a machine is multiplied by: 2 while Lucky Charm's effect
    /// runs, 1 once the active buff is cleared.
    /// </summary>
    public int IncomeMultiplier = 1;

    public BuffManager()
    {
        BuffList = new List<Buff>();
        InstantiateBuffs();

        ActiveBuffList = new List<Buff>();

        StoredBuffArray = new int[MAX_STORE_NUM];
        for (int i = 0; i < MAX_STORE_NUM; i++)
        {
            StoredBuffArray[i] = -1;
        }

        ActiveBuffId = -1;
    }

    public static BuffManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new BuffManager();
            }

            return s_Instance;
        }
    }



    public void ActivateBuffByID(int id)
    {
        // When the active limit is reached, the UI is asked to handle a replacement instead of
        // activating the buff directly.
        if(ActiveBuffList.Count >= MAX_ACTIVE_NUM)
        {
            BuffPanelUI.Instance.InitiateActiveBuffReplacement(id);
        }
        else
        {
            Buff buff = BuffList[id];

            ActiveBuffId = id;
            buff.ActivateBuff();
            ActiveBuffList.Add(buff);
            BuffPanelUI.Instance.SetActiveBuff(id);
        }
       
    }

    // Every frame, iterates through all the buffs and updates them

    public void UpdateActiveBuffs()
    {
        // Check if no buffs exist, if check if completed 
        if (ActiveBuffList.Count > 0)
        {
            // Called every frame. Inactive buffs are not updated.
            foreach (Buff buff in ActiveBuffList)
            {

                if (buff.IsActive == true)
                {
                    buff.UpdateBuff();
                }
                else
                {
                    // ClearActiveBuff empties the list being enumerated, so the loop must stop
                    // immediately or the enumerator would throw.
                    ClearActiveBuff();
                    break;
                }


            }
        }
    }

    public void StoreBuffID(int id)
    {
        // The replacement is offered only when no slot is empty.
        if(System.Array.IndexOf(StoredBuffArray, -1) == -1)
        {
            BuffPanelUI.Instance.InitiateBuffSlotReplacement(id);
        }
        else
        {
            for (int i = 0; i < MAX_STORE_NUM; i++)
            {
                if (StoredBuffArray[i] == -1)
                {
                    StoredBuffArray[i] = id;
                    BuffPanelUI.Instance.SetBuffInSlot(i, id);
                    return;
                }
            }
        }
        
    }

    public void GenerateAndActivateRandomBuff()
    {
        // The integer Range excludes its upper bound. With 3 buffs this picks 0 to 2.
        int buffId = UnityEngine.Random.Range(0, BuffList.Count);
        ActivateBuffByID(buffId);
    }

    public void ReplaceActiveBuff(int id)
    {
        // Clearing first keeps the count under MAX_ACTIVE_NUM, so ActivateBuffByID activates the
        // buff rather than asking for a replacement again, and ends the old buff's effect.
        ClearActiveBuff();
        ActivateBuffByID(id);
    }

    public void RemoveStoredBuff(int slotIndex)
    {
        StoredBuffArray[slotIndex] = -1;
        BuffPanelUI.Instance.EmptyBuffSlot(slotIndex);
    }

    public void ReplaceStoredBuffs(int slotIndex, int newId)
    {
        // Only the data is changed here. The slot UI is not refreshed.
        StoredBuffArray[slotIndex] = newId;
    }

    public void ClearActiveBuff()
    {
        ActiveBuffId = -1;
        ActiveBuffList.Clear();
        IncomeMultiplier = 1;
        BuffPanelUI.Instance.EmptyActiveSlot();
    }

    // Instantiates each of the buffs
    private void InstantiateBuffs()
    {
        // Insertion order defines the ids: 0 is Lucky Charm, 1 is Cosy Home, 2 is Party Time. Each
        // lasts 300 seconds.
        BuffList.Add(new TimedBuff("Lucky Charm", LuckyCharmEffect, "Increases the income from every interaction with the game machines (doubles each income)", 300));
        BuffList.Add(new TimedBuff("Cosy Home", CosyHomeEffect, "Cosy Home stuff", 300));
        BuffList.Add(new TimedBuff("Party Time", PartyTimeEffect, "Wooooo Parteeeeyyyh!", 300));
    }

    #region BuffEffects

    private void LuckyCharmEffect()
    {
        IncomeMultiplier = 2;
    }

    private void CosyHomeEffect()
    {

    }

    private void PartyTimeEffect()
    {

    }

    private void PutItTheRitzEffect()
    {

    }

    private void BankInterestEffect()
    {
        
    }
    #endregion
}
