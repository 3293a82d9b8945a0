/*
 * Serializable bag of one player profile's fields: identity, portrait, play statistics, online
 * gaming-service account ids with an auto-connect setting, and a continue-info string.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerProfilePacket {
	public string playerName;
	public int playerId;
	public int portraitImageId;
	public int playTimeSeconds;
	public int deathsCounter;
	public int survivalRating;

	public bool useOnlineGamingService;
	public int tryAutoConnectToGamingService;
	public string googlePlayUserStringId;
	public string iosGameCenterUserStringId;
	public string steamUserStringId;

	public string continueInfo;

}
