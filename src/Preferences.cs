/*
 * Holds saved game settings in a plain C# singleton created lazily. The first access to Instance
 * loads six integers from PlayerPrefs, and every property setter writes all six back and flushes
 * them.
 */
using UnityEngine;

public class Preferences
{
    #region Singleton 
    private static Preferences _instance;

    public bool reward;
    
    private Preferences()
    {
        // Field initializers run before this constructor body, so the values read by Load replace
        // them.
        Load();
    }

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Preferences();
            }

            return _instance;
        }
    }
    #endregion

    private void Load()
    {
        // Defaults when a key is missing are level 1, score 0, rateUs 0, levelUnlock 1, machine 1
        // and removeads 0, so the _removeads initializer of 1 is always overwritten.
        _level = PlayerPrefs.GetInt("level", 1);
        _score = PlayerPrefs.GetInt("score", 0);
        _rateUs = PlayerPrefs.GetInt("rateUs", 0);
        _levelUnlock = PlayerPrefs.GetInt("levelUnlock", 1);
        _machine = PlayerPrefs.GetInt("machine", 1);
        _removeads = PlayerPrefs.GetInt("removeads", 0);

    }

    private int _level = 1;
    private int _score;
    private int _rateUs;
    private int _levelUnlock = 1;
    private int _removeads = 1;
    private int _machine = 1;

    private void Save()
    {
        PlayerPrefs.SetInt("level", _level);
        PlayerPrefs.SetInt("score", _score);
        PlayerPrefs.SetInt("rateUs", _rateUs);
        PlayerPrefs.SetInt("levelUnlock", _levelUnlock);
        PlayerPrefs.SetInt("machine", _machine);
        PlayerPrefs.SetInt("removeads", _removeads);

        PlayerPrefs.Save();
    }

    public void Reset()
    {
        // DeleteAll clears every PlayerPrefs key, not only these six; Load then restores the
        // defaults.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Load();
    }

    #region Properties
    public int Level
    {
        get { return _level; }
        set
        {
            _level = value;
            // Saving on each set means a changed value survives a restart without a separate save
            // call.
            Save();
        }
    }

    public int Score
    {
        get { return _score; }
        set
        {
            _score = value;
            Save();
        }
    }

    public int RateUs
    {
        get { return _rateUs; }
        set
        {
            _rateUs = value;
            Save();
        }
    }

    public int LevelUnlock
    {

        get { return _levelUnlock; }
        set
        {
            _levelUnlock = value;
            Save();
        }
    }

    public int Machine
    {
        get { return _machine; }
        set
        {
            _machine = value;
            Save();
        }
    }

    public int RemoveAds
    {
        get { return _removeads; }
        set
        {
            _removeads = value;
            Save();
        }
    }

    #endregion
}
