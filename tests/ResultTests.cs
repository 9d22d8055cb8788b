using System.IO;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	[Fact]
	public void Scratch()
	{
		StartWith(-1, save => Data.userInfo.NBombNum = 9);
		PlayerPrefs.Save();
		File.Copy(prefsPath, "/tmp/result-scratch/prefs.txt", true);
	}
}
