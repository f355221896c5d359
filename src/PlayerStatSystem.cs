/*
 * Keeps a seven-entry stat array, a level, and a pool of blood that is spent to level up. Start
 * applies a class preset and computes maximum health. In Update, keys add blood or spend it on one
 * stat. LevelUp deducts the cost, raises the level and one stat, recomputes health and rewrites
 * the cost table for the new level.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerStatSystem : MonoBehaviour
{
    public int[] stats;
    public int healthMax;
    public int healthCur;
    public int levelCur;
    public int[] bloodNeedPerLv;
    public int bloodCur;
    public string myClass;

    public virtual void Start()
    {
        if ("Manipulator" == this.myClass)
        {
            // stats must hold at least seven entries. Any class name other than these two keeps
            // the inspector values.
            this.stats[0] = 8;
            this.stats[1] = 10;
            this.stats[2] = 12;
            this.stats[3] = 8;
            this.stats[4] = 8;
            this.stats[5] = 16;
            this.stats[6] = 8;
        }
        if ("None" == this.myClass)
        {
            this.stats[0] = 10;
            this.stats[1] = 10;
            this.stats[2] = 10;
            this.stats[3] = 10;
            this.stats[4] = 10;
            this.stats[5] = 10;
            this.stats[6] = 10;
        }
        UpdateStats();
    }
    
    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.K))
        {
            GainBlood(500);
        }
        // Each key check sees the blood left after any earlier level-up in the same frame, so
        // pressing several keys together can spend blood more than once.
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.V))
        {
            LevelUp(0);
        }
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.E))
        {
            LevelUp(1);
        }
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.R))
        {
            LevelUp(2);
        }
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.S))
        {
            LevelUp(3);
        }
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.D))
        {
            LevelUp(4);
        }
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.I))
        {
            LevelUp(5);
        }
        if ((this.bloodCur >= this.bloodNeedPerLv[this.levelCur]) && Input.GetKeyDown(KeyCode.F))
        {
            LevelUp(6);
        }
    }
    
    public virtual void UpdateStats()
    {
        // Each point in stats[0] adds 10 health, so the Manipulator preset of 8 gives 180.
        this.healthMax = (100 + (this.stats[0] * 10));
        Debug.LogWarning(this.bloodNeedPerLv[this.levelCur]);
    }
    
    public virtual void GainBlood(int gainAmount)
    {
        this.bloodCur += gainAmount;
    }
    
    public virtual void LevelUp(int stat)
    {
        // levelCur never passes Length - 1, so a five-entry table stops at level 4. This keeps
        // bloodNeedPerLv[levelCur] in range for Update.
        if (this.levelCur < (this.bloodNeedPerLv.Length - 1))
        {
            this.bloodCur -= this.bloodNeedPerLv[this.levelCur];
            this.levelCur++;
            this.stats[stat] = (this.stats[stat] + 1);
            UpdateStats();
            for (int n = 0; n < this.bloodNeedPerLv.Length; n++)
            {
                // Every entry gets the same cost, so after reaching level 2 each entry is 750,
                // whatever its index.
                this.bloodNeedPerLv[n] = (250 + (this.levelCur * 250));
            }
        }
    }
}
