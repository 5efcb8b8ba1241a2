using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Singleton that lives across scenes and owns six binary save files in persistentDataPath. Each
/// setter reads the whole file, changes one field and writes it back.
/// </summary>
public class GameManger : MonoBehaviour
{
	/* 
	   So this logic is basically to check if the save file for the game exsist if it doesnt 
	   the game will set up int and bool with their deafult values 
	   and then afterwards create a file in the user persistent storage
	   then the level manager can access it
	*/

	// Instance reference of Game managger
	private static GameManger instance = null;
	
	// Accessor to instance
	public static GameManger Instance
	{
		// Touching this getter creates a GameManager object when none exists, so it never returns
		// null.
		get
		{
			if (instance == null)
			{
				// Make Instance of Class if instance == null
				instance = new GameObject("GameManager").AddComponent<GameManger>();
			}
			return instance;
		}
	}
	
	// reference to stage to play
	[HideInInspector] public static int StageToPlay;
	[HideInInspector] public static bool AllInOneShot;
	[HideInInspector] public static bool Splashad;
	
	// Destroy existing instance if existis and make new one
	void Awake()
	{
		// Awake on a second copy destroys that copy but still goes on to the file checks below,
		// which only create files that are missing.
		if (instance)
		{
			DestroyImmediate(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	
		
		// Creates a File in the Users persistent storage
		if (!File.Exists(Application.persistentDataPath + "/Stage.ixsaria"))
		{
			// Make Instence of binary formater opject
			BinaryFormatter bf = new BinaryFormatter();
			
			// make instence of level data invoand refrence tot heir serializable data
			Stages Struct = new Stages();	
			
			// creating data that it has to serialize to
			FileStream file = File.Create(Application.persistentDataPath + "/Stage.ixsaria");
			
			// inputing data in Struct
			Struct.stage[0] = true;
			// Only stage 0 starts unlocked. The 26 comes from the array size in Stages.
			for (int i = 1; i < Struct.stage.Length; i++)
			{
				Struct.stage[i] = false;
				Debug.Log(i);
			}
			
			// serializing Struct data onto the file
			bf.Serialize(file, Struct);
			
			// closing file after to save memory
			file.Close();
		}
		
		// Creates a File in the Users persistent storage
		if (!File.Exists(Application.persistentDataPath + "/AllInOne.ixsaria"))
		{
			// Make Instence of binary formater opject
			BinaryFormatter bf = new BinaryFormatter();
			
			// make instence of level data invoand refrence tot heir serializable data
			AllInOne Struct = new AllInOne();	
			
			// creating data that it has to serialize to
			FileStream file = File.Create(Application.persistentDataPath + "/AllInOne.ixsaria");
			
			// inputing data in Struct
			Struct.InONeShot = 1;
			// A new save starts with one stage and a time of zero for the all-in-one-shot record.
			Struct.OneShotTime = 0;
			
			// serializing Struct data onto the file
			bf.Serialize(file, Struct);
			
			// closing file after to save memory
			file.Close();
		}
	
		// Creates a File in the Users persistent storage
		if (!File.Exists(Application.persistentDataPath + "/Frenzy.ixsaria"))
		{
			// Make Instence of binary formater opject
			BinaryFormatter bf = new BinaryFormatter();
			
			// make instence of level data invoand refrence tot heir serializable data
			Frenzy Struct = new Frenzy();	
			
			// creating data that it has to serialize to
			FileStream file = File.Create(Application.persistentDataPath + "/Frenzy.ixsaria");
			
			// inputing data in Struct
			Struct.LevelCover = 0;
			
			// serializing Struct data onto the file
			bf.Serialize(file, Struct);
			
			// closing file after to save memory
			file.Close();
		}
	
		// Creates a File in the Users persistent storage
		if (!File.Exists(Application.persistentDataPath + "/Sound.ixsaria"))
		{
			// Make Instence of binary formater opject
			BinaryFormatter bf = new BinaryFormatter();
			
			// make instence of level data invoand refrence tot heir serializable data
			Sound Struct = new Sound();	
			
			// creating data that it has to serialize to
			FileStream file = File.Create(Application.persistentDataPath + "/Sound.ixsaria");
			
			// inputing data in Struct
			Struct.sound = true;

			// serializing Struct data onto the file
			bf.Serialize(file, Struct);
			
			// closing file after to save memory
			file.Close();
		}

		// Creates a File in the Users persistent storage
		if (!File.Exists(Application.persistentDataPath + "/ClearedStages.ixsaria"))
		{
			// Make Instence of binary formater opject
			BinaryFormatter bf = new BinaryFormatter();
			
			// make instence of level data invoand refrence tot heir serializable data
			ClearedStages Struct = new ClearedStages();	
			
			// creating data that it has to serialize to
			FileStream file = File.Create(Application.persistentDataPath + "/ClearedStages.ixsaria");
			
			// inputing data in Struct
			Struct.clearedstages = 0;
			
			// serializing Struct data onto the file
			bf.Serialize(file, Struct);
			
			// closing file after to save memory
			file.Close();
		}
		// Creates a File in the Users persistent storage
		if (!File.Exists(Application.persistentDataPath + "/Tutorial.ixsaria"))
		{
			// Make Instence of binary formater opject
			BinaryFormatter bf = new BinaryFormatter();
			
			// make instence of level data invoand refrence tot heir serializable data
			Tutorial Struct = new Tutorial();	
			
			// creating data that it has to serialize to
			FileStream file = File.Create(Application.persistentDataPath + "/Tutorial.ixsaria");
			
			// inputing data in Struct
			Struct.ShowTutorial = true;
			
			// serializing Struct data onto the file
			bf.Serialize(file, Struct);
			
			// closing file after to save memory
			file.Close();
		}
	}

	// function to unclock all stages to test stage selection
	public void UnlockAllStage()
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// make instence of level data invoand refrence tot heir serializable data
		Stages Struct = new Stages();	
		
		// creating data that it has to serialize to
		FileStream file = File.Create(Application.persistentDataPath + "/Stage.ixsaria");

		// inputing data in Struct
		for (int i = 0; i < Struct.stage.Length; i++)
		{
			// File.Create truncates the file, so every stage is written as unlocked without
			// reading the old state first.
			Struct.stage[i] = true;
		}
		
		// serializing Struct data onto the file
		bf.Serialize(file, Struct);
		
		// closing file after to save memory
		file.Close();
	}

	// function to unlock stage by take its str value and true for unlock and false for locking
	public void UnlockStage(int stageno,bool lockorunlock)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Stage.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Stages data = (Stages)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// changing stage data 
		data.stage[stageno] = lockorunlock;

		// opne file aggain to write on it
		file = File.OpenWrite(Application.persistentDataPath + "/Stage.ixsaria");

		// update file to new value
		bf.Serialize(file, data);
		
		// closing file after to save memory
		file.Close();
	}

	// fucntion to get stage unlock info in bool array
	public bool[] GetStagesUnlockInfo()
	{	
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Stage.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Stages data = (Stages)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// Returns the array freshly deserialized from disk. Changing it does not touch the save
		// file; use UnlockStage for that.
		return data.stage;
	}

	// Function to set all in one shot info
	public void SetAllInOne(int Stages,int inTime)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/AllInOne.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		AllInOne data = (AllInOne)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// changing data
		data.InONeShot = Stages;
		// Both values are replaced outright. There is no check that the new record is better than
		// the old one.
		data.OneShotTime = inTime;
		
		// open file to write
		file = File.OpenWrite(Application.persistentDataPath + "/AllInOne.ixsaria");
		
		// update file to new value
		bf.Serialize(file, data);
		
		// closing file after to save memory
		file.Close();
	}

	// function to get all in one shot info return different info based on input
	public int GetAllInOneInfo(string SOrT)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/AllInOne.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		AllInOne data = (AllInOne)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// "T" gives the time, "S" the stage count, and any other key gives 0. The match is
		// case-sensitive.
		if (SOrT.Equals("T"))
			return data.OneShotTime;		// return time 
		else if (SOrT.Equals("S"))
			return data.InONeShot;		// return stages

		// This 0 cannot be told apart from a stored value of 0.
		return 0;
	}
	
	// Funcion to set frenzy stage levels
	public void SetFrenzyStage(int levels)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Frenzy.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Frenzy data = (Frenzy)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// update data
		data.LevelCover = levels;
		
		// open file to write
		file = File.OpenWrite(Application.persistentDataPath + "/Frenzy.ixsaria");
		
		// update file to new value
		bf.Serialize(file, data);
		
		// closing file after to save memory
		file.Close();
	}
	
	// funcion to get frenzy stage info
	public int GetFrenzyInfo()
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Frenzy.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Frenzy data = (Frenzy)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();

		// return level count
		return data.LevelCover;
	}

	// function to set sound status true for on false for off
	public void SetSound(bool _sound)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Sound.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Sound data = (Sound)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// update sound state
		data.sound = _sound;
		
		// open file to write
		file = File.OpenWrite(Application.persistentDataPath + "/Sound.ixsaria");
		
		// update file to new value
		bf.Serialize(file, data);
		
		// closing file after to save memory
		file.Close();
	}
	
	// function to get sound info
	public bool GetSound()
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Sound.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Sound data = (Sound)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// return sound data
		return data.sound;
	}

	// Funcion to set cleared stages count
	public void SetClearedStages(int clearedstages)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/ClearedStages.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		ClearedStages data = (ClearedStages)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// update data
		data.clearedstages = clearedstages;
		
		// open file to write
		file = File.OpenWrite(Application.persistentDataPath + "/ClearedStages.ixsaria");
		
		// update file to new value
		bf.Serialize(file, data);
		
		// closing file after to save memory
		file.Close();
	}
	
	// funcion to get cleared stages count
	public int GetClearedStages()
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/ClearedStages.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		ClearedStages data = (ClearedStages)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// return cleared stages count
		return data.clearedstages;
	}
	
	/// <summary>
	/// Writes the flag that decides whether the tutorial is shown.
	/// </summary>
	public void SetShowTutorial(bool showtutorial)
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Tutorial.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Tutorial data = (Tutorial)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// update data
		data.ShowTutorial = showtutorial;
		
		// open file to write
		file = File.OpenWrite(Application.persistentDataPath + "/Tutorial.ixsaria");
		
		// update file to new value
		bf.Serialize(file, data);
		
		// closing file after to save memory
		file.Close();
	}
	
	// funcion to get show tutorial info
	public bool GetShowTutorial()
	{
		// Make Instence of binary formater opject
		BinaryFormatter bf = new BinaryFormatter();
		
		// open a file with persistent path
		FileStream file = File.OpenRead(Application.persistentDataPath + "/Tutorial.ixsaria");
		
		// make instence of level data invoand refrence tot heir serializable data
		Tutorial data = (Tutorial)bf.Deserialize(file);
		
		// closing file after to save memory
		file.Close();
		
		// return show tutorial state
		return data.ShowTutorial;
	}
}

// Class representing Stages as serialazible data
[System.Serializable] class Stages
{
	// Making array of stages with 26 Stages
	public bool[] stage = new bool[26];
}
// Class representing All In One shot info as serialazible data
[System.Serializable] class AllInOne
{
	/// <summary>
	/// Stage count of the all-in-one-shot record, set to 1 on a new save.
	/// </summary>
	public int InONeShot;
	/// <summary>
	/// Time that goes with the record, set to 0 on a new save.
	/// </summary>
	public int OneShotTime;
}
// Class representing  frenzy stages as serialazible data
[System.Serializable] class Frenzy
{
	/// <summary>
	/// Frenzy progress as a level count, set to 0 on a new save.
	/// </summary>
	public int LevelCover;
}

// Class representing  sound as serialazible data
[System.Serializable] class Sound
{
	/// <summary>
	/// True means sound is on. It starts true.
	/// </summary>
	public bool sound;
}
// Class representing cleared stages As serialazible data
[System.Serializable] class ClearedStages
{
	/// <summary>
	/// Number of cleared stages, set to 0 on a new save.
	/// </summary>
	public int clearedstages;
}
// Class representing tutorial state As serialazible data
[System.Serializable] class Tutorial
{
	/// <summary>
	/// Starts true, so the tutorial shows on a first run.
	/// </summary>
	public bool ShowTutorial;
}
