/*
 * Holds the player's saved coins, level and sound setting. On Awake it loads them from
 * PlayerData.dat, or creates that file with defaults when it is missing. Setting Coins or
 * CurrentLevel writes the file at once, and Coins also refreshes the coin labels on the game, menu
 * and coin screens.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    private static PlayerManager _instance;

    public static PlayerManager Instance
    {
        get
        {
            // Falls back to a scene search when accessed before this object's Awake has run.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PlayerManager>();
            }
            return _instance;
        }
    }

    public PlayerData playerData;
    [SerializeField]
    private GameScreen m_GameScreen;
    [SerializeField]
    private MenuScreen m_MenuScreen;
    [SerializeField]
    private CoinsScreen m_CoinScreen;

    void Awake()
    {
        if (!_instance)
        {
            _instance = this;
        }
        LoadData();
    }

    void LoadData()
    {
        // A file that exists but fails to parse gives default PlayerData: zero coins and level 0.
        if (DataSerialization.IsFileExists(playerData.FileName))
        {
            playerData = DataSerialization.Load<PlayerData>(playerData.FileName);
        }
        else
        {
            //save data to the file
            SaveData();
        }
    }

    public void SaveData()
    {
        DataSerialization.Save(playerData.FileName, playerData);
    }

    void DeleteData()
    {
        DataSerialization.Save(playerData.FileName, string.Empty);
    }

    void OnApplicationQuit()
    {
        SaveData();
    }

    public int Coins
    {
        get
        {
            return playerData.coins;
        }
        set
        {
            playerData.coins = value;
            m_GameScreen.coin.text = value.ToString();
            m_MenuScreen.coin.text = value.ToString();
            m_CoinScreen.coin.text = value.ToString();
            SaveData();
        }
    }

    public int CurrentLevel
    {
        get
        {
            return playerData.currentLevel;
        }
        set
        {
            playerData.currentLevel = value;
            SaveData();
        }
    }
}
