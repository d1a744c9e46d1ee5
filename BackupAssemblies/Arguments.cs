/*
 * Turns command-line switches of the form /name or /name:value into a name-to-value table and
 * exposes the version and patch id switches as properties. Parsing happens once, in the
 * constructor, and later reads only look the table up.
 */
namespace BackupAssemblies
{
    using System;
    using System.Text.RegularExpressions;
    using System.Collections.Specialized;

    internal class Arguments
    {
        // Variables
        private StringDictionary argumentDic = new StringDictionary();
        /// <summary>
        /// Example: /PatchId:abc gives name PatchId and value abc, while a bare /version stores an
        /// empty string rather than null; arguments without a leading slash are ignored.
        /// </summary>
        private Regex expression = new Regex(@"^/(?<name>\w+)(?::(?<value>.+))?$", RegexOptions.Compiled);

        // Constructor
        public Arguments(string[] args)
        {
            ArgumentParser(args);
        }

        public void ArgumentParser(string[] args)
        {
            try
            {
                foreach (string arg in args)
                {
                    Match match = expression.Match(arg);
                    if (match.Success)
                    {
                        // StringDictionary keys are case-insensitive, so /patchid fills PatchId; a
                        // repeated name throws, and the catch then reports it and skips every
                        // later argument.
                        argumentDic.Add(match.Groups["name"].Value, match.Groups["value"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        // *** INTERNAL READ-ONLY PROPERTIES ***
        internal string Version
        {
            get { return ArgumentValue("version"); }
        }

        internal string PatchId
        {
            get { return ArgumentValue("PatchId"); }
        }

        // *** PRIVATE METHODS ***
        private string ArgumentValue(string argumentName)
        {
            if (argumentDic[argumentName] == null)
                return null;
            else
                return argumentDic[argumentName];
        }
    }
}
