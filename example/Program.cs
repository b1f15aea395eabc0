// The host's part only: the platform, the one start object, a few seconds of the engine's loop.
using UnityEngine;

Application.platform = RuntimePlatform.Android;
new GameObject("GameCore").AddComponent<GameCoreSceneLoad>();
Host.Advance(3);
