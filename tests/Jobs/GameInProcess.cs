using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;

namespace Casino.Tests.Jobs
{
    /// <summary>
    /// Runs the start inside the test, for the jobs that wait on physics, which the engine stand-in
    /// does not simulate: the test's own steps run between the console's commands and call the
    /// game's collision handlers. Each run loads the game afresh, so its statics start clean.
    /// </summary>
    public static class GameInProcess
    {
        /// <summary>Runs the public static method of the test class against a fresh load of the game.</summary>
        public static void Isolated(Type testClass, string method)
        {
            Assembly tests = new GameLoadContext().LoadFromAssemblyPath(testClass.Assembly.Location);
            try
            {
                tests.GetType(testClass.FullName).GetMethod(method).Invoke(null, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// From inside Isolated: the start's Main, with the steps as its console input. A string is a
        /// command; an Action runs between the commands around it.
        /// </summary>
        public static GameRun Run(string dataDir, params object[] steps)
        {
            Environment.SetEnvironmentVariable("CASINO_DATA_DIR", dataDir);
            TextReader input = Console.In;
            TextWriter output = Console.Out, log = Console.Error;
            StringWriter outputText = new StringWriter(), logText = new StringWriter();
            Script script = new Script(steps);
            Console.SetIn(script);
            Console.SetOut(outputText);
            Console.SetError(logText);
            try
            {
                AssemblyLoadContext.GetLoadContext(typeof(GameInProcess).Assembly).LoadFromAssemblyName(new AssemblyName("Start"))
                    .GetType("Program").GetMethod("Main").Invoke(null, null);
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
                Console.SetError(log);
            }
            if (script.Failure != null)
                ExceptionDispatchInfo.Capture(script.Failure).Throw();
            return new GameRun { Output = outputText.ToString(), Log = logText.ToString(), DataDir = dataDir };
        }

        private sealed class Script : TextReader
        {
            private readonly Queue<object> m_Steps;
            public Exception Failure;

            public Script(object[] steps)
            {
                m_Steps = new Queue<object>(steps);
            }

            /// <summary>The next command, after the actions before it; a failed action ends the input.</summary>
            public override string ReadLine()
            {
                while (Failure == null && m_Steps.Count > 0 && m_Steps.Peek() is Action)
                {
                    try
                    {
                        ((Action)m_Steps.Dequeue())();
                    }
                    catch (Exception e)
                    {
                        Failure = e is TargetInvocationException ? e.InnerException : e;
                    }
                }
                return Failure != null || m_Steps.Count == 0 ? null : (string)m_Steps.Dequeue();
            }
        }

        /// <summary>Loads the game's assemblies, the start's and the tests' own anew; the rest is shared.</summary>
        private sealed class GameLoadContext : AssemblyLoadContext
        {
            protected override Assembly Load(AssemblyName name)
            {
                string path = name.Name == "Start" ? GameProcess.StartDll() : Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
                return (name.Name == "Start" || name.Name == "Casino" || name.Name == "Stubs") && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }
    }
}
