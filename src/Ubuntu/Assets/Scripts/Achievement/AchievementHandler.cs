/*
 * Survives scene loads and tracks which achievements are completed. Completed achievements are
 * saved per player as a binary list of unique ids, and restored when a "ChangedPlayer" message
 * arrives. Loading always starts from Init, so every achievement begins incomplete and only ids
 * read from the file are marked completed again. On "GameOver" it takes the game state and
 * difficulty from the current scene and broadcasts one message for each condition met. The
 * survival rating is the number of completed achievements out of the array length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class AchievementHandler : MonoBehaviour {

	/// <summary>
	/// Set in Awake; an Awake on a later instance replaces it.
	/// </summary>
	public static AchievementHandler Instance { get; set; }

	public GameStateHandler scoreHandler; 
	public GameDifficulty difficultySetting;
	public Achievement[] achievements;

	// only the achievement packets may be read back from a save file
	sealed class AchievementPacketBinder : SerializationBinder
	{
		/// <summary>
		/// Every type name in the stream is mapped to one of the two packet types, and any other
		/// name throws. Deserialize then fails and loading ends in its catch block.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(List<AchievementSavePacket>).FullName)
			{
				return typeof(List<AchievementSavePacket>);
			}
			if (typeName == typeof(AchievementSavePacket).FullName)
			{
				return typeof(AchievementSavePacket);
			}
			throw new SerializationException("unexpected type in achievements: " + typeName);
		}
	}

	void Awake()
	{
		Instance = this;
		// The handler is kept across scene loads, which is why OnGameOver has to look up the
		// current scene's game state instead of relying on inspector links.
		DontDestroyOnLoad(transform.gameObject);
	}

	void OnEnable()
	{
		Messenger.AddListener("GameOver" , OnGameOver );
		Messenger.AddListener("ChangedPlayer" , LoadCurrentPlayerAchievements );

	}
	void OnDisable()
	{
		Messenger.RemoveListener("GameOver" , OnGameOver );
		Messenger.RemoveListener("ChangedPlayer" , LoadCurrentPlayerAchievements );

	}

	public void Init()
	{
		foreach (Achievement achievement in achievements)
		{
			achievement.SetCompleted(false);
		}
	}

	public Achievement[] GetAllAchievements()
	{
		return achievements;
	}

	/// <summary>
	/// With 3 of 8 achievements completed this returns 3, shown against GetMaxSurvivalRating's 8.
	/// </summary>
	public int GetSurvivalRating()
	{
		int completed = 0;
		foreach (Achievement achievement in achievements)
		{
			if (achievement.IsCompleted())
			{
				completed++;
			}
		}
		return completed;
	}

	public int GetMaxSurvivalRating()
	{
		return achievements.Length;
	}

	string GetCurrentPlayerSaveFilePath()
	{
		return PlayerProfile.Instance.GetSaveFilePath(PlayerProfile.Instance.GetPlayerId(), "_achievements");
	}

	public void SaveCurrentPlayerAchievements()
	{
		List<AchievementSavePacket> packets = new List<AchievementSavePacket>();
		foreach (Achievement achievement in achievements)
		{
			if (achievement.IsCompleted())
			{
				// Only completed achievements are written, so an id missing from the file means
				// incomplete after loading.
				packets.Add(new AchievementSavePacket { uniqueId = achievement.GetUniqueId() });
			}
		}

		BinaryFormatter bF = new BinaryFormatter();
		// File.Create truncates an existing file, so each save replaces the whole list.
		using (FileStream file = File.Create(GetCurrentPlayerSaveFilePath()))
		{
			bF.Serialize(file, packets);
		}
	}

	public void LoadCurrentPlayerAchievements()
	{
		// Resets first, so a player with no file, or an unreadable one, ends with nothing
		// completed rather than keeping the previous player's state.
		Init();
		string path = GetCurrentPlayerSaveFilePath();
		if (!File.Exists(path))
		{
			return;
		}

		List<AchievementSavePacket> packets;
		try
		{
			BinaryFormatter bF = new BinaryFormatter();
			bF.Binder = new AchievementPacketBinder();
			using (FileStream file = File.Open(path, FileMode.Open))
			{
				packets = (List<AchievementSavePacket>)bF.Deserialize(file);
			}
		}
		catch (Exception)
		{
			// Any failure to open or read the file leaves the reset from Init in place and only
			// logs.
			Debug.LogWarning("problem deserializing achievements: " + path);
			return;
		}

		// Ids that match no achievement are ignored, and a repeated id just sets completed again.
		foreach (AchievementSavePacket packet in packets)
		{
			foreach (Achievement achievement in achievements)
			{
				if (achievement.GetUniqueId() == packet.uniqueId)
				{
					achievement.SetCompleted(true);
				}
			}
		}
	}
	
	void OnGameOver()
	{
		// the handler outlives scenes: the game that ended is the survival scene's
		foreach (GameStateHandler gameState in FindObjectsOfType<GameStateHandler>())
		{
			// If several are found the last one enumerated wins; if none are found, the previous
			// values stay.
			scoreHandler = gameState;
			difficultySetting = gameState.gameDifficulty;
		}

		// The win checks need the difficulty picked up above. Each check broadcasts independently
		// of the others.
		CheckWonGameOnNormal();
		CheckWonGameOnTough();

		CheckPerishedByDehydration();
		CheckPerishedByBearAttack();
	}

	void CheckPerishedByDehydration()
	{
		if( scoreHandler.LostBecauseOfDehydration() )
		{ 
			Messenger.Broadcast("AchievementPerishedByDehydration");
		}
	}


	void CheckPerishedByBearAttack()
	{
		if( scoreHandler.LostBecauseOfInjuries() )
		{ 
			Messenger.Broadcast("AchievementPerishedByFatalWound");
		}
	}


	void CheckWonGameOnNormal()
	{
		if( difficultySetting.IsCamperDifficulty() && 
		    scoreHandler.WonByReachingSafety() )
		{ 
			Messenger.Broadcast("AchievementWonGameOnNormalDifficulty");
		}
	}

	void CheckWonGameOnTough()
	{
		if( difficultySetting.IsSurvivorDifficulty() && 
		   scoreHandler.WonByReachingSafety() )
		{ 
			Messenger.Broadcast("AchievementWonGameOnToughDifficulty");
		}
	}

}
