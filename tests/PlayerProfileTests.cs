/*
 * Tests for switching between the three save slots. Switching saves the old slot's profile, adds
 * its play time and fills the profile texts for the new slot. Two tests write profile files before
 * boot, one valid and one unreadable, to check what is loaded and what falls back to slot
 * defaults.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using StandIn;
using UnityEngine;
using Xunit;

public class PlayerProfileTests : GameTest
{
	[Fact]
	public void ChangingSlotSavesTheOldOneCountsItsPlayTimeAndShowsTheNewOne()
	{
		BootToMainMenu();
		List<string> heard = new List<string>();
		Messenger.AddListener("ChangedPlayer", () => heard.Add("ChangedPlayer"));
		Assert.True(Engine.Find("portrait").activeSelf);
		// Runs 5 seconds so there is play time for the switch to count.
		Engine.RunSeconds(5f);

		Engine.Press("profiles", "SelectPlayer1");
		Engine.Step();
		Assert.Equal(new[] { "ChangedPlayer" }, heard);
		Assert.Equal("JANE", TextOf("playerName"));
		Assert.Equal("当前保存槽 1 (Jane)", TextOf("saveSlot"));
		Assert.Equal("当前图像: 女性的", TextOf("playerImage"));
		// The portrait object is hidden for slot 1 and shown again for slot 3.
		Assert.False(Engine.Find("portrait").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("current_player_profile_id"));

		Engine.Press("profiles", "SelectPlayer3");
		// The 5 seconds run earlier show up in the play time.
		Assert.True(PlayerProfile.Instance.playTimeSeconds >= 5);
		Assert.True(Engine.Find("portrait").activeSelf);
		Assert.Equal("当前图像: 男性的", TextOf("playerImage"));
		Engine.Press("portrait", "TogglePlayerImage");
		Engine.Step();
		Assert.Equal("当前图像: 女性的", TextOf("playerImage"));

		Engine.Press("slots", "SetActive", "true");
		Engine.Step();
		// Slots 1 and 3 now have files from the switches; slot 2 was never selected.
		Assert.Equal("SAVE FILE EXISTS", TextOf("slot1"));
		Assert.Equal("AVAILABLE", TextOf("slot2"));
		Assert.Equal("SAVE FILE EXISTS", TextOf("slot3"));
	}

	[Fact]
	public void ChangingSlotKeepsTheContinueInfoOfTheOldSlotsProfile()
	{
		Directory.CreateDirectory(dataPath);
		// A slot-3 profile is written by hand before boot, with a continueInfo line to check
		// later.
		using (FileStream file = File.Create(DataFile("p3_profile.dat")))
		{
			new BinaryFormatter().Serialize(file, new PlayerProfilePacket { playerId = 3, playerName = "Survivor", portraitImageId = 2, continueInfo = "PIKE LAKE / DAY 2" });
		}
		BootToMainMenu();
		Engine.Press("profiles", "SelectPlayer1");

		using (FileStream file = File.OpenRead(DataFile("p3_profile.dat")))
		{
			// Switching to slot 1 saves slot 3's profile but keeps its continueInfo.
			Assert.Equal("PIKE LAKE / DAY 2", ((PlayerProfilePacket)new BinaryFormatter().Deserialize(file)).continueInfo);
		}
	}

	[Fact]
	public void AnUnknownStoredSlotStartsInSlotThreeAndAnUnreadableProfileTakesItsSlotsDefaults()
	{
		Directory.CreateDirectory(dataPath);
		File.WriteAllText(DataFile("p2_profile.dat"), "not a profile");
		// Slot id 7 does not exist, so boot falls back to slot 3.
		PlayerPrefs.SetInt("current_player_profile_id", 7);
		BootToMainMenu();
		Assert.Equal("当前保存槽 3 (Survivor)", TextOf("saveSlot"));

		Engine.Press("profiles", "SelectPlayer2");
		Engine.Step();
		// The unreadable slot-2 file is replaced by slot 2's defaults: the name John and the male
		// image.
		Assert.Equal("当前保存槽 2 (John)", TextOf("saveSlot"));
		Assert.Equal("当前图像: 男性的", TextOf("playerImage"));
	}
}
