/*
 * Runs a Runner over the console's input and output until input ends.
 */
using System;

namespace Example {
	public static class Program {
		public static void Main() {
			new Runner(Console.In, Console.Out).Run();
		}
	}
}
