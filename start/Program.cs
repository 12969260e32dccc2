// The start: does the host's part of the game's one scene (the root objects that the game finds
// by name, tag or type), starts the game-server stand-in on loopback, then runs the player loop
// with the console on standard input.
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;

public static class Program
{
    public static int Main()
    {
        GameServer.Server server = new GameServer.Server(FreeLoopbackPort());
        server.Start();
        Environment.SetEnvironmentVariable("CASINO_SERVER", server.BaseUrl);

        new GameObject("EventSystem", typeof(EventSystem));
        new GameObject("PlaceableObjectContainer");
        GameObject cameraContainer = new GameObject("CameraContainer");
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.SetParent(cameraContainer.transform, false);
        mainCamera.transform.localEulerAngles = new Vector3(45f, 0f, 0f);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioListener>();
        mainCamera.AddComponent<GameManager>();

        Player.RunConsole(Console.In, Console.Out);
        server.Stop();
        return 0;
    }

    private static int FreeLoopbackPort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
