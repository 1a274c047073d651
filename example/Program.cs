// The start. It plays the host's part, as the Unity engine and the game's server would: it builds
// the lobby scene's objects, then reads a file of replies and frames a line at a time, hands each
// reply to NetRecvManager.Get, and prints what the line changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The objects that the lobby scene holds, each on a GameObject of its own, woken as the engine
/// wakes them: every Awake, then every Start.
/// </summary>
public class Lobby
{
	public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };
	public readonly List<GameObject> Objects = new List<GameObject>();
	public readonly GameManager Game;
	public readonly CharacterStatePanel Panel;
	public readonly UISprite DangerSprite;
	public readonly UDangerMsg Danger;

	public Lobby()
	{
		Game = Add<GameManager>();
		Game.GoldLabel = Add<UILabel>();
		Game.CrystalLabel = Add<UILabel>();
		Panel = Add<CharacterStatePanel>();
		Panel.EventStoreButton = Add<UISprite>();
		Add<SceneLobby>().CharacterStatePanelScript = Panel;
		Add<DesignData>().DatabaseFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DBC_Store_List.txt")));
		DangerSprite = Add<UISprite>();
		DangerSprite.enabled = false;
		Danger = DangerSprite.gameObject.AddComponent<UDangerMsg>();
		Send("Awake");
		Send("Start");
	}

	private T Add<T>() where T : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject();
		Objects.Add(gameObject);
		return gameObject.AddComponent<T>();
	}

	public void Send(string message)
	{
		foreach (GameObject gameObject in Objects)
			gameObject.SendMessage(message);
	}

	public List<string> State()
	{
		List<string> state = new List<string> {
			"waiting indicator shown: " + WaitNetworkManager.Get.IsShow,
			"top bar: gold " + Game.GoldLabel.text + ", crystal " + Game.CrystalLabel.text,
			"event store button shown: " + Panel.EventStoreButton.enabled,
			"danger sprite: alpha " + DangerSprite.alpha.ToString("0.00", CultureInfo.InvariantCulture) + ", enabled " + DangerSprite.enabled };
		foreach (JsonProperty field in JsonSerializer.SerializeToElement(Global.PlayerInfo, Json).EnumerateObject())
			state.Add("PlayerInfo." + field.Name + ": " + field.Value.GetRawText());
		return state;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Lobby lobby = new Lobby();
		List<string> calls = ADBrixManager.GetInstance().Calls;
		List<string> before = lobby.State();
		before.ForEach(line => Console.WriteLine("  " + line));
		int printed = 0;
		foreach (string text in File.ReadLines(args[0]))
		{
			string line = text.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			string[] parts = line.Split(' ', 2);
			string arg = parts.Length > 1 ? parts[1] : "{}";
			if (parts[0] == "Wait")
				WaitNetworkManager.Get.IsShow = true;
			else if (parts[0] == "ViewMsg")
				lobby.Danger.ViewMsg();
			else if (parts[0] == "Update") {
				Time.deltaTime = float.Parse(arg, CultureInfo.InvariantCulture);
				lobby.Send("Update");
			} else {
				MethodInfo recv = parts[0].StartsWith("Recv_") ? typeof(NetRecvManager).GetMethod(parts[0]) : null;
				if (recv == null) {
					Console.WriteLine("  NetRecvManager has no " + parts[0]);
					continue;
				}
				recv.Invoke(NetRecvManager.Get, new[] { JsonSerializer.Deserialize(arg, recv.GetParameters()[0].ParameterType, Lobby.Json) });
			}
			List<string> after = lobby.State();
			for (int i = 0; i < after.Count; i++)
				if (after[i] != before[i])
					Console.WriteLine("  " + after[i]);
			before = after;
			for (; printed < calls.Count; printed++)
				Console.WriteLine("  analytics: " + calls[printed]);
		}
	}
}
