/*
 * Keeps saved progress and settings in a lazily created singleton backed by PlayerPrefs. Creating
 * the instance loads every key with its default. Each property setter stores its field and then
 * rewrites all seventeen keys and flushes them to disk. Reset wipes storage and reloads the
 * defaults.
 */
using UnityEngine;
using BayatGames.SaveGameFree;

public class Preferences : MonoBehaviour {

	private static Preferences _instance;

	/// <summary>
	/// These initializers are replaced by Load's defaults. A fresh install therefore reads Score 0,
	/// Level 1, ComplexityCount 5, BuildingType 1 and UnlockPlayer 1.
	/// </summary>
	private int _score=1, _highDistance, _currentDistance,_coverDistance, _buildingType=1, _level, _levelComplexityCount,
				_matCount, _playerNumber, _feverType, _sound, _vibration, _unlockPlayer=1;
	private float _currentSpeed, _edgeValue;
	private int _saveValues, _adds;

	private Preferences()
	{
		Load();
	}

	public static Preferences Instance
	{
		get
		{
			// ReferenceEquals checks for a plain null reference and skips Unity's overloaded
			// equality for destroyed objects.
			if (ReferenceEquals(_instance, null))
			{
				_instance = new Preferences();
			}
			return _instance;
		}
	}

	private void Load()
	{

		_score = PlayerPrefs.GetInt("Score", 0);
		_highDistance = PlayerPrefs.GetInt("HighDistance", 0);
		_currentDistance = PlayerPrefs.GetInt("CurrentDistance", 0);
		_level = PlayerPrefs.GetInt("Level", 1);
		_currentSpeed = PlayerPrefs.GetFloat("CurrentSpeed", 0);
		_edgeValue = PlayerPrefs.GetFloat("EdgeValue", 0);
		// _saveValues is stored under the key SaveValue, without the s.
		_saveValues = PlayerPrefs.GetInt("SaveValue", 0);
		_coverDistance = PlayerPrefs.GetInt("CoverDistance", 0);
		_matCount = PlayerPrefs.GetInt("MatCount", 0);
		_levelComplexityCount = PlayerPrefs.GetInt("ComplexityCount", 5);
		_playerNumber = PlayerPrefs.GetInt("Player", 0);
		_buildingType = PlayerPrefs.GetInt("BuildingType", 1);
		_feverType = PlayerPrefs.GetInt("FeverType", 0);
		_sound = PlayerPrefs.GetInt("Sound", 0);
		_vibration = PlayerPrefs.GetInt("Vibration", 0);
		// The first character is always unlocked, so a fresh install reads 1.
		_unlockPlayer = PlayerPrefs.GetInt("UnlockPlayer", 1);
		_adds = PlayerPrefs.GetInt ("Adds",0);
	}

	/// <summary>
	/// Every key is written even when only one field changed. This keeps storage a full copy of the
	/// in-memory state.
	/// </summary>
	private void Save()
	{
		
		PlayerPrefs.SetInt("Score", _score);
		PlayerPrefs.SetInt("HighDistance", _highDistance);
		PlayerPrefs.SetInt("CurrentDistance", _currentDistance);
		PlayerPrefs.SetInt("Level", _level);
		PlayerPrefs.SetFloat("CurrentSpeed", _currentSpeed);
		PlayerPrefs.SetFloat("EdgeValue", _edgeValue);
		PlayerPrefs.SetInt("SaveValue", _saveValues);
		PlayerPrefs.SetInt("CoverDistance", _coverDistance);
		PlayerPrefs.SetInt("MatCount", _matCount);
		PlayerPrefs.SetInt("ComplexityCount", _levelComplexityCount);
		PlayerPrefs.SetInt("Player", _playerNumber);
		PlayerPrefs.SetInt("BuildingType", _buildingType);
		PlayerPrefs.SetInt("FeverType", _feverType);
		PlayerPrefs.SetInt("Sound", _sound);
		PlayerPrefs.SetInt("Vibration", _vibration);
		PlayerPrefs.SetInt("UnlockPlayer", _unlockPlayer);
		PlayerPrefs.SetInt ("Adds", _adds);
		PlayerPrefs.Save();
	}

	public void Reset()
	{
		// DeleteAll removes every PlayerPrefs key in the game, not only these. Load then restores
		// the defaults in memory only, and nothing is written until the next setter runs.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Load();
	}
	public int Score
	{
		get { return _score; }
		// A compound update such as Score += 5 runs the getter once and the setter once, so it
		// saves once. Every setter below follows this pattern.
		set
		{
			_score = value;
			Save();
		}
	}

	public int Adds
	{
		get { return _adds; }
		set
		{
			_adds = value;
			Save();
		}
	}

	public int HighDistance
	{
		get { return _highDistance; }
		set
		{
			_highDistance = value;
			Save();
		}
	}
	 public int CurrentDistance
	 {
		 get { return _currentDistance; }
		 set
		 {
			 _currentDistance = value;
			 Save();
		 }
	 }

	 public int Level
	 {
		 get { return _level; }
		 set
		 {
			 _level = value;
			 Save();
		 }
	 }

	 public float CurrentSpeed
	 {
		 get { return _currentSpeed; }
		 set
		 {
			 _currentSpeed = value;
			 Save();
		 }
	 }

	 public float EdgeValue
	 {
		 get { return _edgeValue; }
		 set
		 {
			 _edgeValue = value;
			 Save();
		 }
	 }

	 public int SaveValue
	 {
		 get { return _saveValues; }
		 set
		 {
			 _saveValues = value;
			 Save();
		 }
	 }
	 public int CoverDistance
	 {
		 get { return _coverDistance; }
		 set
		 {
			 _coverDistance = value;
			 Save();
		 }
	 }

	 public int MatCount
	 {
		 get { return _matCount; }
		 set
		 {
			 _matCount = value;
			 Save();
		 }
	 }

	 public int ComplexityCount
	 {
		 get { return _levelComplexityCount; }
		 set
		 {
			 _levelComplexityCount = value;
			 Save();
		 }
	 }
	 public int Player
	 {
		 get { return _playerNumber; }
		 set
		 {
			 _playerNumber = value;
			 Save();
		 }
	 }
	 public int BuildingType
	 {
		 get { return _buildingType; }
		 set
		 {
			 _buildingType = value;
			 Save();
		 }
	 }
	 public int FeverType
	 {
		 get { return _feverType; }
		 set
		 {
			 _feverType = value;
			 Save();
		 }
	 }
	 public int Sound
	 {
		 get { return _sound; }
		 set
		 {
			 _sound = value;
			 Save();
		 }
	 }
	 public int Vibration
	 {
		 get { return _vibration; }
		 set
		 {
			 _vibration = value;
			 Save();
		 }
	 }
	 public int UnlockPlayer
	 {
		 get { return _unlockPlayer; }
		 set
		 {
			 _unlockPlayer = value;
			 Save();
		 }
	 }
}
