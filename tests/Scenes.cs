using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scenes
{
	public static MenuScene Started()
	{
		var scene = new MenuScene();
		scene.root.SetActive(true);
		return scene;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; ++i)
			Engine.RunFrame();
	}
}
