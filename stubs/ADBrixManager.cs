// Stand-in for the ADBrix analytics service, which is not rebuilt here: it sends nothing and keeps
// every call it gets, in order, in Calls, where the start prints it and the tests read it.
using System.Collections.Generic;

public class ADBrixManager
{
	private static readonly ADBrixManager instance = new ADBrixManager();
	public readonly List<string> Calls = new List<string>();

	public static ADBrixManager GetInstance()
	{
		return instance;
	}

	public void SetUserId(string userId) { Log("SetUserId " + userId); }

	public void FirstExperience(string name, string param) { Log("FirstExperience " + name + " " + param); }

	public void FirstExperienceStage(int stageId) { Log("FirstExperienceStage " + stageId); }

	public void Retention(string name, string param) { Log("Retention " + name + " " + param); }

	public void Buy(string name, string param) { Log("Buy " + name + " " + param); }

	private void Log(string call) { Calls.Add(call.TrimEnd()); }
}
