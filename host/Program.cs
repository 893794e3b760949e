using System;
using System.IO;

namespace Host
{
	// The start program: `Host NAME [--seed N]` or `Host --list`; then one command a line on standard input.
	public static class Program
	{
		public static int Main(string[] args)
		{
			string name = null;
			int seed = 0;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--list")
				{
					foreach (string game in HostScene.GameNames)
						Console.WriteLine(game);
					return 0;
				}
				if (args[i] == "--seed" && i + 1 < args.Length)
					seed = int.Parse(args[++i]);
				else
					name = args[i];
			}

			HostScene scene = new HostScene(Console.Out, seed);
			if (name != null && !scene.StartGame(name))
			{
				Console.Error.WriteLine("unknown game: " + name + " (try --list)");
				return 1;
			}

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!scene.Execute(line))
					break;
			}
			scene.Close();
			return 0;
		}
	}
}
