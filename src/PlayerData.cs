/*
 * Saved player state; its file name comes from the type name, giving PlayerData.dat.
 */
using UnityEngine;
[System.Serializable]
public struct PlayerData
{
    public int coins;
    public int currentLevel;
    public bool isSoundOn;
    public string FileName
    {
        get
        {
          return this.GetType().Name + ".dat";
        }
    }
}
