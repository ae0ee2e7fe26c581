using UnityEngine;
using Xunit;

// The engine stand-in is one static scene: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the game's levels through the example's own scene code, from a clean engine.
static class Play
{
	public const string AdServer = "http://127.0.0.1:5081";

	static System.Net.HttpListener server;

	public static void Battle()
	{
		Host.Clear();
		Scenes.Levels();
		Host.Load(Scenes.Battle);
	}

	// The kept objects against the ad server stand-in, which starts once for all tests.
	public static void Kept(string serverUrl = AdServer)
	{
		if (server == null) server = global::AdServer.AdServerProgram.Start(AdServer + "/");
		Host.Clear();
		Scenes.Levels();
		Host.Load(() => Scenes.Kept(serverUrl));
	}
}
