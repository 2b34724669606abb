/*
 * Reads a named parameter's value from the process command line, taking the argument that follows
 * the first occurrence of the name.
 */
using System;
using System.Linq;

namespace Vuforia.EditorClasses
{
    /// <summary>
    /// This class takes care of parsing parameters from the command line.
    /// </summary>
    class CommandLineParser
    {
        public static bool ParseBool(string parameter)
        {
            var value = Parse(parameter);

            // Only a missing value or "false" in any casing gives false; for example "-flag FALSE"
            // is false, "-flag 0" is true, and "-flag" as the last argument is false.
            return value != null && value.ToLower() != "false";
        }
        
        public static string Parse(string parameter)
        {
            var args = Environment.GetCommandLineArgs();
            
            if (!args.Contains(parameter))
            {
                return null;
            }
            
            // Index just past the first match; for args [editor, -outputPath, out] this is 2,
            // giving "out".
            var index = args.ToList().FindIndex(a => a == parameter) + 1;
            // A parameter given as the last argument has no value and yields null.
            if (args.Length > index)
            {
                return args[index];
            }        

            return null;
        }
    }
}
