/*
 * Serializable data class carrying a single uniqueId string, with no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementSavePacket
{
    public string uniqueId;
   
}
