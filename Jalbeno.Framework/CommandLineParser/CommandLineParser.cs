/*
 * Walks the tokens once from left to right. Each token is split into a name and an optional inline
 * value, the first registered argument matching the name is found, and Parse and the Parsed flag
 * are applied to it. A value-taking argument without an inline value consumes the following token.
 * Prefixes that are not enabled are treated like bare values, which fail unless unknown tokens are
 * ignored. Arguments must be registered and options set before ParseCommandLine is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.CommandLineParser.Arguments;

namespace Jalbeno.Framework.CommandLineParser
{
    /// <summary>
    /// Parses command-line arguments into the registered <see cref="Arguments"/>: "/name" or "/n" (with
    /// AcceptSlash), "--name" or "-n" (with AcceptHyphen); a value follows as the next token or, with
    /// AcceptEqualSignSyntaxForValueArguments, after "=".
    /// </summary>
    public class CommandLineParser
    {
        public CommandLineParser()
        {
            Arguments = new List<Argument>();
        }

        public List<Argument> Arguments { get; private set; }

        public bool AcceptEqualSignSyntaxForValueArguments { get; set; }

        public bool AcceptHyphen { get; set; }

        public bool AcceptSlash { get; set; }

        /// <summary>Grouping of short switches ("-abc") is not supported; the setting is kept for callers.</summary>
        public bool AllowShortSwitchGrouping { get; set; }

        public bool IgnoreCase { get; set; }

        /// <summary>When true, tokens that name no registered argument are skipped instead of failing.</summary>
        public bool IgnoreUnknownArguments { get; set; }

        public void ParseCommandLine(string[] args)
        {
            // IgnoreCase applies to long names, aliases and short names alike.
            StringComparison comparison = IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

            for (int i = 0; i < args.Length; i++)
            {
                string token = args[i];
                string name;
                bool isLong;
                // "--" is tested before "-", or "--name" would be read as the name "-name".
                if (AcceptHyphen && token.StartsWith("--"))
                {
                    name = token.Substring(2);
                    isLong = true;
                }
                else if ((AcceptHyphen && token.StartsWith("-")) || (AcceptSlash && token.StartsWith("/")))
                {
                    name = token.Substring(1);
                    // Example: "-v" gives the short name "v", while "-verbose", "/verbose" and
                    // "/v" are treated as long names. A one-character name also matches a short
                    // name, so "/v" can hit either.
                    isLong = name.Length > 1 || token[0] == '/';
                }
                else
                {
                    // Bare tokens such as positional values are never accepted; they are skipped
                    // or rejected.
                    if (IgnoreUnknownArguments)
                    {
                        continue;
                    }
                    throw new ArgumentException("Unexpected value on the command line: " + token);
                }

                string value = null;
                int equalSign = name.IndexOf('=');
                // Example: "--out=a.txt" gives the name "out" and the value "a.txt". A leading "="
                // (position 0) is not split. With the option off, "out=a.txt" stays the name and
                // matches nothing.
                if (AcceptEqualSignSyntaxForValueArguments && equalSign > 0)
                {
                    value = name.Substring(equalSign + 1);
                    name = name.Substring(0, equalSign);
                }

                // The first registered argument that matches wins. A ShortName of ' ' means the
                // argument has no short form.
                Argument argument = Arguments.FirstOrDefault(a =>
                    (isLong && (string.Equals(a.LongName, name, comparison) || a.Aliases.Any(alias => string.Equals(alias, name, comparison)))) ||
                    (name.Length == 1 && a.ShortName != ' ' && string.Equals(a.ShortName.ToString(), name, comparison)));

                if (argument == null)
                {
                    if (IgnoreUnknownArguments)
                    {
                        continue;
                    }
                    throw new ArgumentException("Unknown argument on the command line: " + token);
                }

                // An inline value takes priority. Otherwise the next token is consumed even if it
                // looks like an option, and a value argument in the last position throws.
                if (argument.TakesValue && value == null)
                {
                    if (i + 1 >= args.Length)
                    {
                        throw new ArgumentException("Missing value of the argument " + token);
                    }
                    value = args[++i];
                }

                // Switches get null, or the inline text after "=" if given, and ignore it.
                argument.Parse(value);
                argument.Parsed = true;
            }
        }
    }
}
