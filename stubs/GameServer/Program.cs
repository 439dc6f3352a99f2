// Part of the stand-in game server: reads the client's cfg_storeServer.json, starts the server and runs until Ctrl+C or SIGTERM.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets", "Config", "cfg_storeServer.json");
            JsonElement cfg = JsonDocument.Parse(File.ReadAllText(path)).RootElement;
            string host = cfg.GetProperty("LoginServerIP").GetString();
            int login = cfg.GetProperty("LoginServerPort").GetInt32();
            int room = cfg.TryGetProperty("RoomServerPort", out var r) ? r.GetInt32() : login + 1;
            int im = cfg.GetProperty("IMServerPort").GetInt32();
            int http = new Uri(cfg.GetProperty("NoticeUrl").GetString()).Port;
            using var server = new Server(host, login, room, im, http) { Log = Console.WriteLine };
            server.Start();
            using var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
            stop.Wait();
            server.Stop();
            Console.WriteLine("[GameServer] stopped");
            return 0;
        }
    }
}
