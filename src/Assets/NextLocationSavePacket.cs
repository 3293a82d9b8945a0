/*
 * Serializable pair of destination names, stored as plain strings.
 */
using System;

[Serializable]
public class NextLocationSavePacket {
    public string arriveToLocationNameA;
    public string arriveToLocationNameB;
}
