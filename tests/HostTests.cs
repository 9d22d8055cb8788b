/*
 * Loads stage 1-1 in battle, finds the first live zombie's coordinates in the 'scene' printout,
 * clicks there and checks that the zombie lost health.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HostTests : GameTest
{
	[Fact]
	public void SceneTellsWhereAZombieIsAndAClickThereHitsIt()
	{
		StartWith(-1);
		Data.currentStage = 1;
		Data.currentSubStage = 1;
		Application.LoadLevel("Battle");
		Host.Command("wait 2");
		string scene = Printed("scene");
		EnemyBase zombie = EnemyManager.m_pInstance.aliveEnemyList[0];
		Assert.DoesNotContain("Ground at", scene);
		// The regex takes the two signed integers printed after the zombie's name.
		Host.Command("click " + Regex.Match(scene, Regex.Escape(zombie.name) + " at (-?\\d+ -?\\d+)").Groups[1].Value);
		Host.Command("wait 1");
		Assert.True(zombie.m_HP < 100);
	}
}
