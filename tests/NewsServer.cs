// Serves the news file of stubs/news on 127.0.0.1 as the README does, with Python's http.server, and
// points the WWW stand-in's WWW_HOST setting at it.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Owns a python3 http.server child process that serves the news folder under the test base
/// directory on a loopback port. The port is published through WWW_HOST.
/// </summary>
sealed class NewsServer : IDisposable
{
	readonly int port;
	Process process;

	public NewsServer()
	{
		// Binding port 0 lets the system pick a free port, which is then released. WWW_HOST is set
		// even if Start is never called, so a fetch finds nothing listening.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
	}

	public void Start()
	{
		ProcessStartInfo start = new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 --directory " + Path.Combine(AppContext.BaseDirectory, "news"))
		{
			RedirectStandardOutput = true,
			RedirectStandardError = true
		};
		process = Process.Start(start);
		process.OutputDataReceived += (sender, line) => { };
		process.ErrorDataReceived += (sender, line) => { };
		process.BeginOutputReadLine();
		process.BeginErrorReadLine();
		// Tries to connect up to 201 times, 50 ms apart. The SocketException from the 201st
		// failure is not caught.
		for (int attempt = 0; ; attempt++)
		{
			try
			{
				using TcpClient client = new TcpClient("127.0.0.1", port);
				return;
			}
			catch (SocketException) when (attempt < 200)
			{
				Thread.Sleep(50);
			}
		}
	}

	public void Dispose()
	{
		// The null checks cover a server that was never started.
		process?.Kill();
		process?.WaitForExit();
		Environment.SetEnvironmentVariable("WWW_HOST", null);
	}
}
