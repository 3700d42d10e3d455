/*
 * Turns raw command-line tokens into values on the shared Email or Sms option tables.
 * CheckArguments first regroups the tokens: it splits "/key:value" pairs and rejoins quoted values
 * that were broken across tokens. Each Parse method then walks the result as key/value pairs,
 * writes values into the static AvailableArguments list, and collects problems into the caller's
 * error strings instead of throwing. The tables are static and Changed is never reset, so a second
 * parse in the same process sees options from the first as already used.
 */
using System;
using System.Collections.Generic;
using Freeware.Core.Constants;

namespace Freeware.Core
{
    public static class ArgumentsParser
    {
        /// <summary>
        /// Strips one leading '/', backslash or '-' and one trailing ':' from a token, so "-to"
        /// gives "to" and "/D:" gives "D". An empty token throws because Arg[0] is read.
        /// </summary>
        private static string GetKey(string Arg)
        {
            int p1 = 0;
            int p2 = Arg.Length;
            if ((Arg[0] == '/') || (Arg[0] == '\\') || (Arg[0] == '-'))
            {
                p1++;
            }
            if (Arg[p2 - 1] == ':')
            {
                p2--;
            }
            return Arg.Substring(p1, p2 - p1);
        }

        #region Functions
        /// <summary>
        /// A switch containing ':' is split into the switch and the text after its first colon,
        /// with later colons kept, so "/P:a:b" gives "/P" and "a:b". An empty remainder adds only
        /// the switch. A value that opens with a quote but does not close it swallows the following
        /// tokens until one starts a switch or contains a quote.
        /// </summary>
        private static string[] CheckArguments(string[] args)
        {
            List<string> Result = new List<string>();

            for (int i = 0; i < args.Length; i++)
            {
                if ((args[i][0] == '/') || (args[i][0] == '\\') || (args[i][0] == '-'))
                {
                    if (args[i].Contains(":"))
                    {
                        string[] Splitted = args[i].Split(':');
                        string Body = "";
                        bool First = true;
                        foreach (string Split in Splitted)
                        {
                            if (First)
                            {
                                Result.Add(Split);
                                First = false;
                            }
                            else
                            {
                                // Rejoins every piece after the first with ':' so colons inside
                                // the value survive the Split.
                                Body += ((Body != "" ? ":" : "") + Split);
                            }
                        }

                        // A value that both opens and closes with a quote is added whole with its
                        // quotes, which the parsers trim later.
                        if ((Body != "") && (Body[0] == '\"'))
                        {
                            if (Body[Body.Length - 1] == '\"')
                            {
                                Result.Add(Body);
                                continue;
                            }
                            else
                            {
                                // Continuation tokens are appended with nothing between them, so
                                // an opening token x and a closing token y become the single value
                                // xy.
                                string Value = Body;
                                while (i < args.Length)
                                {
                                    i++;

                                    if ((args[i][0] == '/') || (args[i][0] == '\\') || (args[i][0] == '-'))
                                    {
                                        // Steps back so the outer loop's increment lands on this
                                        // switch and it is handled as its own token.
                                        i--;
                                        break;
                                    }
                                    else if (args[i].Contains("\""))
                                    {
                                        Value += args[i];
                                        break;
                                    }
                                    else
                                    {
                                        Value += args[i];
                                    }
                                }
                                Result.Add(Value);
                                continue;
                            }
                        }
                        else
                        {
                            // A value without a leading quote is added as is. The continue skips
                            // the plain-token handling below, so the original "/key:value" token
                            // is not added a second time.
                            if (Body != "")
                            {
                                Result.Add(Body);
                            }
                            continue;
                        }
                    }
                }

                // Reached by switches without a colon and by every non-switch token. Only a token
                // that opens with a quote is joined; all others pass through unchanged, including
                // "name:25", whose colon is left for the Host case.
                if (args[i][0] == '\"')
                {
                    if (args[i][args[i].Length - 1] == '\"')
                    {
                        Result.Add(args[i]);
                    }
                    else
                    {
                        string Value = args[i];
                        while (i < args.Length)
                        {
                            i++;

                            if ((args[i][0] == '/') || (args[i][0] == '\\') || (args[i][0] == '-'))
                            {
                                i--;
                                break;
                            }
                            else if (args[i].Contains("\""))
                            {
                                Value += args[i];
                                break;
                            }
                            else
                            {
                                Value += args[i];
                            }
                        }
                        Result.Add(Value);
                    }
                }
                else
                {
                    Result.Add(args[i]);
                }
            }
            return Result.ToArray();
        }

        /// <summary>
        /// Each problem is routed by exception type to one of the ref strings. A section heading is
        /// written only when that string arrives empty, so callers pass "" for each and can show
        /// whichever ones end up non-empty.
        /// </summary>
        public static void ParseEmailArguments(string[] Arguments, ref string NotFoundErrors, ref string AlreadyUsedErrors, ref string GeneralErrors, ref string MandatoryErrors, ref string Warnings)
        {
            string[] args = CheckArguments(Arguments);

            for (int i = 0; i < args.Length; i++)
            {
                try
                {
                    string Key = GetKey(args[i]);

                    // Caught below, where the unknown key is listed and its value token skipped.
                    if (!Email.AvailableArguments.Contains(Key))
                    {
                        throw new NotFoundExeption();
                    }
                    // A second occurrence of an option is rejected here, before its value is
                    // looked at.
                    if (Email.AvailableArguments[Key].Changed == true)
                    {
                        throw new AlreadyChangedException();
                    }

                    // Options with a non-bool value need a following token, and a next token
                    // starting with '/' or '-' sends control to the general catch. When the key is
                    // the last token, args[i + 1] is out of range and the same catch reports it
                    // with an empty value.
                    if (!(Email.AvailableArguments[Key].Value is bool))
                    {
                        if ((args[i + 1][0] == '/') || (args[i + 1][0] == '-'))
                        {
                            throw new Exception();
                        }
                    }

                    // Moves on to the value token; flag options undo this step in the default
                    // case.
                    i++;

                    // Cases are chosen by the matched option's LongVersion, not by Key as typed.
                    switch (Email.AvailableArguments[Key].LongVersion)
                    {
                        // The combined forms write into their separate halves and refuse if either
                        // half is already set. The combined option's own Value is never assigned,
                        // so its Changed stays false and a repeat is caught through its halves.
                        // Setting FromAddress through -f is what lets it satisfy the mandatory
                        // check.
                        case "Credentials":
                            if (Email.AvailableArguments["Username"].Changed || Email.AvailableArguments["Password"].Changed)
                                throw new AlreadyChangedException("Username and/or Password defined");

                            // Quotes are trimmed before the split on ':', so "user:pw" sets
                            // Username to "user" and Password to "pw".
                            string[] Credentials = args[i].Trim('\"').Split(':');
                            Email.AvailableArguments["Username"].Value = Credentials[0];
                            Email.AvailableArguments["Password"].Value = Credentials[1];
                            break;

                        case "From":
                            if (Email.AvailableArguments["FromName"].Changed || Email.AvailableArguments["FromAddress"].Changed)
                                throw new AlreadyChangedException("FromName and/or FromAddress defined");

                            string[] From = args[i].Trim('\"').Split(':');
                            Email.AvailableArguments["FromName"].Value = From[0];
                            Email.AvailableArguments["FromAddress"].Value = From[1];
                            break;

                        case "Host":
                            // With a colon, "name:25" sets Host to "name" and Port to the int 25,
                            // and a non-numeric port makes Convert.ToInt32 throw into the general
                            // catch. Without a colon only Host is set and Port keeps its value.
                            if (args[i].Contains(":"))
                            {
                                if (Email.AvailableArguments[Key].Changed || Email.AvailableArguments["Port"].Changed)
                                    throw new AlreadyChangedException("Host and/or Port defined");

                                string[] Host = args[i].Trim('\"').Split(':');
                                Email.AvailableArguments[Key].Value = Host[0];
                                Email.AvailableArguments["Port"].Value = Convert.ToInt32(Host[1]);
                            }
                            else
                            {
                                Email.AvailableArguments["Host"].Value = args[i].Trim('\"');
                            }
                            break;

                        case "Port":
                            // Stored as an int to match Port's default of 25.
                            Email.AvailableArguments["Port"].Value = Convert.ToInt32(args[i].Trim('\"'));
                            break;

                        default:
                            // A bool default marks a flag: i-- undoes the advance so the next
                            // token is read as a key, and the flag becomes true. Other options
                            // take the trimmed text as a string, which for Priority replaces the
                            // enum default.
                            if (Email.AvailableArguments[Key].Value is bool)
                            {
                                i--;
                                Email.AvailableArguments[Key].Value = true;
                            }
                            else
                            {
                                Email.AvailableArguments[Key].Value = args[i].Trim('\"');
                            }
                            break;
                    }
                }
                catch (NotFoundExeption)
                {
                    if (NotFoundErrors == "")
                    {
                        NotFoundErrors = "\r\nParameter not Found: \r\n";
                    }
                    NotFoundErrors += "- " + GetKey(args[i]) + "\r\n";

                    // Skips the unknown option's value unless the next token looks like a switch.
                    // Only '/' and '-' are checked here, while CheckArguments also treats a
                    // backslash as a switch.
                    if (args.Length > i + 1)
                    {
                        if ((args[i + 1][0] != '/') && (args[i + 1][0] != '-'))
                        {
                            i++;
                        }
                    }
                }
                catch (AlreadyChangedException E)
                {
                    if (AlreadyUsedErrors == "")
                    {
                        AlreadyUsedErrors = "\r\nParameter already used: \r\n";
                    }

                    // An empty message comes from the early repeat check, where args[i] is still
                    // the switch. The combined-option checks run after the advance, so there
                    // args[i] is the value and the message names the clashing options.
                    if (E.Message == "")
                    {
                        AlreadyUsedErrors += "- " + args[i] + "\r\n";
                    }
                    else
                    {
                        AlreadyUsedErrors += "- " + args[i] + " >> " + E.Message + "\r\n";
                    }
                }
                catch
                {
                    // Lists the token at i and, if there is one, consumes the next token and shows
                    // it in quotes. For a missing value this pairs the switch with the switch-like
                    // token after it, and a key at the end is shown with "".
                    if (GeneralErrors == "")
                    {
                        GeneralErrors = "\r\nIncorrect input:\r\n";
                    }
                    GeneralErrors += "- " + args[i];

                    if (args.Length > i + 1)
                    {
                        i++;
                        GeneralErrors += " \"" + args[i] + "\"";
                    }
                    else
                    {
                        GeneralErrors += " \"\"";
                    }
                }
            }

            // Runs after every token, so halves set through combined forms count as set. Unchanged
            // Mandatory options become errors and unchanged Relative ones only warnings; Optional
            // ones are not reported.
            foreach (Argument A in Email.AvailableArguments)
            {
                if (A.Required == RequireStates.Mandatory && !A.Changed)
                {
                    if (MandatoryErrors == "")
                    {
                        MandatoryErrors = "\r\nMissing mandatory property:\r\n";
                    }

                    MandatoryErrors += "- " + A.LongVersion + "\r\n";
                }

                if (A.Required == RequireStates.Relative && !A.Changed)
                {
                    if (Warnings == "")
                    {
                        Warnings = "\r\nWarning:\r\n";
                    }

                    Warnings += "- " + A.LongVersion + " is empty\r\n";
                }
            }
        }

        /// <summary>
        /// Same walk as ParseEmailArguments, over the Sms table and with no combined options: each
        /// non-flag option takes its next token as a trimmed string.
        /// </summary>
        public static void ParseSendSmsArguments(string[] Arguments, ref string NotFoundErrors, ref string AlreadyUsedErrors, ref string GeneralErrors, ref string MandatoryErrors, ref string Warnings)
        {
            string[] args = CheckArguments(Arguments);
            for (int i = 0; i < args.Length; i++)
            {
                try
                {
                    string Key = GetKey(args[i]);

                    if (!Sms.AvailableArguments.Contains(Key))
                    {
                        throw new NotFoundExeption();
                    }
                    if (Sms.AvailableArguments[Key].Changed == true)
                    {
                        throw new AlreadyChangedException();
                    }

                    if (!(Sms.AvailableArguments[Key].Value is bool))
                    {
                        if ((args[i + 1][0] == '/') || (args[i + 1][0] == '-'))
                        {
                            throw new Exception();
                        }
                    }

                    i++;

                    if (Sms.AvailableArguments[Key].Value is bool)
                    {
                        i--;
                        Sms.AvailableArguments[Key].Value = true;
                    }
                    else
                    {
                        Sms.AvailableArguments[Key].Value = args[i].Trim('\"');
                    }
                }
                catch (NotFoundExeption)
                {
                    if (NotFoundErrors == "")
                    {
                        NotFoundErrors = "\r\nParameter not Found: \r\n";
                    }
                    NotFoundErrors += "- " + GetKey(args[i]) + "\r\n";

                    if (args.Length > i + 1)
                    {
                        if ((args[i + 1][0] != '/') && (args[i + 1][0] != '-'))
                        {
                            i++;
                        }
                    }
                }
                catch (AlreadyChangedException E)
                {
                    if (AlreadyUsedErrors == "")
                    {
                        AlreadyUsedErrors = "\r\nParameter already used: \r\n";
                    }

                    if (E.Message == "")
                    {
                        AlreadyUsedErrors += "- " + args[i] + "\r\n";
                    }
                    else
                    {
                        AlreadyUsedErrors += "- " + args[i] + " >> " + E.Message + "\r\n";
                    }
                }
                catch
                {
                    if (GeneralErrors == "")
                    {
                        GeneralErrors = "\r\nIncorrect input:\r\n";
                    }
                    GeneralErrors += "- " + args[i];

                    if (args.Length > i + 1)
                    {
                        i++;
                        GeneralErrors += " \"" + args[i] + "\"";
                    }
                    else
                    {
                        GeneralErrors += " \"\"";
                    }
                }
            }

            foreach (Argument A in Sms.AvailableArguments)
            {
                if (A.Required == RequireStates.Mandatory && !A.Changed)
                {
                    if (MandatoryErrors == "")
                    {
                        MandatoryErrors = "\r\nMissing mandatory property:\r\n";
                    }

                    MandatoryErrors += "- " + A.LongVersion + "\r\n";
                }

                if (A.Required == RequireStates.Relative && !A.Changed)
                {
                    if (Warnings == "")
                    {
                        Warnings = "\r\nWarning:\r\n";
                    }

                    Warnings += "- " + A.LongVersion + " is empty\r\n";
                }
            }
        }
        #endregion
    }
}
