using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

// The stand-in keeps global state (time, scene, preferences): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {

	/// <summary>One run of the example: its scene, its commands and a preferences file of its own.</summary>
	public sealed class Game : IDisposable {
		readonly StringWriter output = new StringWriter();
		readonly Runner runner;
		readonly string prefs;

		public Game(string prefsFile = null) {
			prefs = prefsFile ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
			Host.PrefsPath = prefs;
			runner = new Runner(TextReader.Null, output);
			runner.Start();
		}

		/// <summary>Runs the commands and returns what they printed; a command that prints an error fails the test.</summary>
		public string Do(params string[] lines) {
			int start = output.GetStringBuilder().Length;
			foreach (string line in lines) runner.Execute(line);
			string said = output.ToString().Substring(start);
			Assert.DoesNotContain(said.Split('\n'), l => l.StartsWith("error:"));
			return said;
		}

		public GameObject Find(string name) { return Runner.Find(name); }
		public T Get<T>(string name) where T : Component { return Runner.Get<T>(name); }
		public string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
		public bool Active(string name) { return Find(name).activeInHierarchy; }

		public void Dispose() {
			File.Delete(prefs);
		}
	}
}
