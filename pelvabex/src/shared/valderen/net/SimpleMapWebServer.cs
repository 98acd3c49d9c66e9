/*
 * Runs a local map HTTP server. The constructor opens the server socket, builds the pack index
 * from the map's pk2 files, and publishes itself in the static SERVER field that each
 * SimpleMapRequest reads. It then starts the accept loop, which hands each connection to its own
 * SimpleMapRequest thread. The static start, restart and stop helpers all work through SERVER, so
 * only the most recently constructed server is reachable.
 */
using javax.microedition.io;
using System.Threading;
using shared.valderen;
using shared.valderen.net;
using System;
using shared.valderen.util;


namespace shared.valderen.net
{
public class SimpleMapWebServer : java.lang.Thread
{
	public const string VERSION = "ApeWebServer 1.0";
	public const string WEB_DIR_PATH = "/";
	public const string WEB = "/net";

	public const string SERVER_IP = "localhost";
	public const string SERVER_EX_IP = "203.0.113.10";

	public const int SERVER_PORT = 9000;
	public const int SERVER_EX_PORT = 8101;

	/// <summary>
	/// These are the external and local host:port pairs used by MapWebPaths.convertServerIP. The
	/// local pair uses SERVER_PORT, the port startServer listens on.
	/// </summary>
	public static string SERVER_EX_IP_PORT = SERVER_EX_IP + ":" + SERVER_EX_PORT;
	public static string SERVER_IP_PORT = SERVER_IP + ":" + SERVER_PORT;
	public static java.util.Hashtable<string, string> MIME_TYPES = new java.util.Hashtable<string, string>();

	public MapWebPaths mapWebDirs;
	public Pk2MapDataItems mapDataItems;
	public javax.microedition.io.ServerSocketConnection serverSocket;
	public bool running;
	public static SimpleMapWebServer SERVER;

	private static bool isStaticInitCalled = false;
	internal static void staticInit()
	{
		// The flag keeps repeated calls from refilling the table.
		if (isStaticInitCalled)
		{
			return;
		}

		var image = "image/";

		MIME_TYPES.put(".gif", image + "gif");
		MIME_TYPES.put(".jpg", image + "jpeg");
		MIME_TYPES.put(".jpeg", image + "jpeg");
		MIME_TYPES.put(".png", image + "png");
		MIME_TYPES.put(".pbf", image + "pbf");

		var text = "text/";

		MIME_TYPES.put(".html", text + "html");
		MIME_TYPES.put(".htm", text + "html");
		MIME_TYPES.put(".txt", text + "plain");
		MIME_TYPES.put(".json", text + "json");

		isStaticInitCalled = true;
	}
	private static System.StaticInitCaller callStaticInit = new System.StaticInitCaller(staticInit);


	public SimpleMapWebServer(MapWebPaths mapWebDirs, int port)
	{
		serverSocket = (ServerSocketConnection)Connector.openServerSocket
		(
			port,
			true
		);

		this.mapWebDirs = mapWebDirs;
		mapDataItems = new Pk2MapDataItems(mapWebDirs.getPkFiles());
		SERVER = this;
		SERVER.running = true;

		start();
	}

	public override void run()
	{
		while (running)
		{
			try
			{
				new SimpleMapRequest(serverSocket.acceptAndOpen()).start();
			}
			catch (java.io.IOException)
			{
				// Any IOException while accepting clears running and ends the loop; restartServer
				// builds a new server only once running is false.
				Log.println("Server stopped running !");
				SERVER.running = false;
			}
		}
	}

	public static void startServer(string mapName)
	{
		try
		{
			new SimpleMapWebServer(new MapWebPaths(mapName), SERVER_PORT);
		}
		catch (System.Exception t)
		{
			Log.println("Server stopped running ! " + t.getMessage());
		}
	}

	public static void restartServer()
	{
		try
		{
			if ((SERVER != null) && !SERVER.running)
			{
				// Reuses the previous MapWebPaths, so the map folders are not set up again; the
				// new instance replaces SERVER.
				new SimpleMapWebServer(SERVER.mapWebDirs, SERVER_PORT);
			}
		}
		catch (System.Exception t)
		{
			Log.println("Server stopped running ! " + t.getMessage());
		}
	}

	public static void stopServer()
	{
		try
		{
			if (SERVER != null)
			{
				SERVER.serverSocket.close();
			}
		}
		catch (java.io.IOException e)
		{
			Log.println("Server stopped running ! " + e.getMessage());
		}
	}

	public static bool isRunning()
	{
		return (SERVER != null) && SERVER.running;
	}
}
}
