// The start: the engine's part, contacts too, in one scene.
using Cinemachine;
using UnityEngine;

// Wires a Cinemachine virtual camera and its CameraController to players placed by spawners, then
// steps 24 frames through Engine. Player 0 is moved far below at frame 11 and touches a
// Deathzone-tagged collider at frame 12. Each frame prints the camera follow position, lens size,
// zoom and player 0's Rigidbody2D constraints.
CinemachineVirtualCamera virtualCamera = new GameObject().AddComponent<CinemachineVirtualCamera>();
virtualCamera.m_Lens = new() { OrthographicSize = 5, FieldOfView = 60, Aspect = 16f / 9 };
CameraController controller = virtualCamera.gameObject.AddComponent<CameraController>();
controller.maxDistance = 20;
controller.CameraBrain = new GameObject();
// These fields are non-public, so Engine.Set writes them by reflection.
Engine.Set(controller, "followTarget", new GameObject().transform);
Engine.Set(controller, "pauseCenter", new GameObject().transform);

List<DeathSystem> players = [];
// Each argument is an x,y pair; without arguments, players spawn at (0,0) and (6,2).
foreach (string arg in args.Length > 0 ? args : ["0,0", "6,2"])
{
    float[] xy = Array.ConvertAll(arg.Split(','), float.Parse);
    SpawningSystem spawner = new GameObject().AddComponent<SpawningSystem>();
    spawner.transform.position = new Vector3(xy[0], xy[1], 0);
    spawner.Player = new GameObject();
    spawner.Player.AddComponent<Rigidbody2D>();
    players.Add(spawner.Player.AddComponent<DeathSystem>());
    players[^1].Spawner = spawner;
    spawner.Spawn();
}
Engine.Set(controller, "players", players.Select(player => player.transform).ToArray());
Collider2D deathzone = new GameObject { tag = "Deathzone" }.AddComponent<Collider2D>();

for (int frame = 1; frame <= 24; frame++)
{
    if (frame == 11)
    {
        players[0].transform.position = new Vector3(0, -30, 0);
    }
    if (frame == 12)
    {
        Engine.Send(players[0], "OnTriggerEnter2D", deathzone);
    }
    // The controller is listed first, so its LateUpdate runs before the players' due coroutines in
    // each frame.
    Engine.Frame(1f / 16, [controller, .. players]);
    Console.WriteLine($"frame {frame} follow {virtualCamera.Follow.position.x},{virtualCamera.Follow.position.y} size {virtualCamera.m_Lens.OrthographicSize:0.00} zoom {controller.CurrentZoom:0.00} max {controller.IsMaxZoom} {players[0].GetComponent<Rigidbody2D>().constraints}");
}
