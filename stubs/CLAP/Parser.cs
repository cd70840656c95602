// Replacement for the CLAP command-line parser (not served by any registry here): only what the
// agent's Program calls, written from its callers. It parses `verb -name:value -flag` (also
// -name=value and /name:value, names case-insensitive) and runs the matching static verb method.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CLAP
{
    /// <summary> Marks a static method as a verb of the command line. </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class VerbAttribute : Attribute
    {
        /// <summary> Other names of the verb, comma separated. </summary>
        public string Aliases { get; set; }

        public string Description { get; set; }
    }

    /// <summary> Describes a parameter of a verb. </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class ParameterAttribute : Attribute
    {
        private object _default;

        public bool Required { get; set; }

        /// <summary> The value of a parameter that is not given. </summary>
        public object Default
        {
            get { return _default; }
            set { _default = value; HasDefault = true; }
        }

        internal bool HasDefault { get; private set; }

        public string Description { get; set; }

        /// <summary> Other names of the parameter, comma separated. </summary>
        public string Aliases { get; set; }
    }

    /// <summary> What the error handler receives. </summary>
    public class ExceptionContext
    {
        public ExceptionContext(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    /// <summary> A command line that can't be run: unknown verb, missing or bad parameter. </summary>
    public class CommandLineParserException : Exception
    {
        public CommandLineParserException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary> The handlers registered on a parser. </summary>
    public class Registration
    {
        internal Action<ExceptionContext> Error { get; private set; }
        internal string[] HelpSwitches { get; private set; } = new string[0];
        internal Action<string> Help { get; private set; }

        public void ErrorHandler(Action<ExceptionContext> handler)
        {
            Error = handler;
        }

        /// <summary> The switches (comma separated) that print the help text through the handler. </summary>
        public void HelpHandler(string switches, Action<string> handler)
        {
            HelpSwitches = Split(switches);
            Help = handler;
        }

        internal static string[] Split(string names)
        {
            return (names ?? string.Empty).Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
        }
    }

    /// <summary> Runs the static verb methods of T. </summary>
    public class Parser<T>
    {
        public Registration Register { get; } = new Registration();

        /// <summary> Runs the verb that args name; 0 when it ran, 1 when the error handler got an error. </summary>
        public int RunStatic(string[] args)
        {
            try
            {
                if (args.Length == 0 || Register.HelpSwitches.Contains(TrimSwitch(args[0]), StringComparer.OrdinalIgnoreCase))
                {
                    if (Register.Help == null)
                        throw new CommandLineParserException("No verb given.");
                    Register.Help(GetHelpString());
                    return 0;
                }

                var verb = FindVerb(args[0]);
                var values = ParseArguments(args.Skip(1));
                var arguments = verb.GetParameters().Select(p => Bind(p, values)).ToArray();
                var unknown = values.Keys.Where(k => !verb.GetParameters().Any(p => Names(p).Contains(k, StringComparer.OrdinalIgnoreCase))).ToList();
                if (unknown.Any())
                    throw new CommandLineParserException($"Unknown parameter '{unknown[0]}' for verb '{args[0]}'.");

                try
                {
                    verb.Invoke(null, arguments);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                return 0;
            }
            catch (Exception e)
            {
                if (Register.Error == null)
                    throw;
                Register.Error(new ExceptionContext(e));
                return 1;
            }
        }

        private static IEnumerable<MethodInfo> Verbs =>
            typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.GetCustomAttribute<VerbAttribute>() != null);

        private static IEnumerable<string> VerbNames(MethodInfo method) =>
            new[] { method.Name }.Concat(Registration.Split(method.GetCustomAttribute<VerbAttribute>().Aliases));

        private static IEnumerable<string> Names(ParameterInfo parameter) =>
            new[] { parameter.Name }.Concat(Registration.Split(parameter.GetCustomAttribute<ParameterAttribute>()?.Aliases));

        private static string TrimSwitch(string arg) => arg.TrimStart('-', '/');

        private static MethodInfo FindVerb(string name)
        {
            return Verbs.FirstOrDefault(m => VerbNames(m).Contains(name, StringComparer.OrdinalIgnoreCase))
                   ?? throw new CommandLineParserException($"Unknown verb '{name}'.");
        }

        private static Dictionary<string, string> ParseArguments(IEnumerable<string> args)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var arg in args)
            {
                if (!(arg.StartsWith("-") || arg.StartsWith("/")))
                    throw new CommandLineParserException($"'{arg}' is not a parameter; write -name:value.");
                var text = TrimSwitch(arg);
                var separator = text.IndexOfAny(new[] { ':', '=' });
                if (separator < 0)
                    values[text] = null;
                else
                    values[text.Substring(0, separator)] = text.Substring(separator + 1);
            }
            return values;
        }

        private static object Bind(ParameterInfo parameter, Dictionary<string, string> values)
        {
            var attribute = parameter.GetCustomAttribute<ParameterAttribute>();
            var name = Names(parameter).FirstOrDefault(values.ContainsKey);
            if (name == null)
            {
                if (attribute != null && attribute.Required)
                    throw new CommandLineParserException($"Missing required parameter '{parameter.Name}'.");
                if (attribute != null && attribute.HasDefault)
                    return attribute.Default;
                if (parameter.HasDefaultValue)
                    return parameter.DefaultValue;
                return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }

            var type = Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType;
            var text = values[name];
            if (text == null)
            {
                if (type == typeof(bool))
                    return true;
                throw new CommandLineParserException($"Parameter '{parameter.Name}' needs a value.");
            }

            try
            {
                return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
            }
            catch (Exception e)
            {
                throw new CommandLineParserException($"'{text}' is not a valid value for parameter '{parameter.Name}'.", e);
            }
        }

        private static string GetHelpString()
        {
            var help = new StringBuilder();
            foreach (var verb in Verbs.OrderBy(v => v.Name))
            {
                var attribute = verb.GetCustomAttribute<VerbAttribute>();
                var aliases = Registration.Split(attribute.Aliases);
                help.AppendLine($"{verb.Name.ToLowerInvariant()}{(aliases.Any() ? "|" + string.Join("|", aliases) : string.Empty)}: {attribute.Description}");
                foreach (var parameter in verb.GetParameters())
                {
                    var parameterAttribute = parameter.GetCustomAttribute<ParameterAttribute>();
                    help.AppendLine(string.Format(CultureInfo.InvariantCulture, "    -{0} ({1}{2}) {3}",
                        parameter.Name,
                        (Nullable.GetUnderlyingType(parameter.ParameterType) ?? parameter.ParameterType).Name,
                        parameterAttribute != null && parameterAttribute.Required ? ", required" : string.Empty,
                        parameterAttribute?.Description));
                }
            }
            return help.ToString();
        }
    }
}
