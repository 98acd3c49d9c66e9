/*
 * Sends print and println calls to Console.Write and Console.WriteLine instead of the PrintStream
 * that the base constructor receives as null.
 */
namespace System {
    public class ConsoleJava : java.io.PrintStream {
        public ConsoleJava() : base(null) {
        }

        public override void println(string str) {
            Console.WriteLine(str);
        }

        public override void print(string str) {
            Console.Write(str);
        }

        public override void println() {
            Console.WriteLine();
        }

    }
}
