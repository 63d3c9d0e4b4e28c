// Stand-in for Microsoft.VisualBasic.FileIO.TextFieldParser (Microsoft.VisualBasic.dll has no
// implementation on Mono): small working replacement with the members BraroNex calls. Delimited
// fields; a double-quoted field may hold delimiters, line breaks and doubled quotes (""); blank
// lines are skipped and unquoted fields trimmed, as the real one does by default.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType { Delimited, FixedWidth }

    public class TextFieldParser : IDisposable
    {
        private readonly TextReader reader;
        private string[] delimiters = new string[0];
        private string nextLine;

        public TextFieldParser(TextReader reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// FixedWidth is accepted but ignored, and lines are always split on the delimiters, unlike
        /// the real parser.
        /// </summary>
        public FieldType TextFieldType { get; set; }

        public void SetDelimiters(params string[] delimiters)
        {
            this.delimiters = delimiters;
        }

        public bool EndOfData
        {
            get
            {
                while (nextLine == null)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        return true;
                    }
                    if (line.Trim().Length > 0)
                    {
                        nextLine = line;
                    }
                }
                return false;
            }
        }

        public string[] ReadFields()
        {
            if (EndOfData)
            {
                return null;
            }
            string line = nextLine;
            nextLine = null;
            List<string> fields = new List<string>();
            int i = 0;
            while (true)
            {
                int start = i;
                while (i < line.Length && char.IsWhiteSpace(line[i]) && DelimiterLength(line, i) == 0)
                {
                    i++;
                }
                StringBuilder field = new StringBuilder();
                if (i < line.Length && line[i] == '"')
                {
                    for (i++; ; i++)
                    {
                        if (i >= line.Length)
                        {
                            // 引用符の中の改行: 次の行へ続く
                            string next = reader.ReadLine();
                            if (next == null)
                            {
                                // A quote still open at the end of input ends the field quietly;
                                // the real parser throws MalformedLineException.
                                break;
                            }
                            field.Append('\n');
                            line = next;
                            i = -1;
                        }
                        else if (line[i] == '"' && i + 1 < line.Length && line[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else if (line[i] == '"')
                        {
                            i++;
                            break;
                        }
                        else
                        {
                            field.Append(line[i]);
                        }
                    }
                    // Text between a closing quote and the next delimiter is dropped; the real
                    // parser throws MalformedLineException instead.
                    while (i < line.Length && DelimiterLength(line, i) == 0)
                    {
                        i++;
                    }
                    fields.Add(field.ToString());
                }
                else
                {
                    for (i = start; i < line.Length && DelimiterLength(line, i) == 0; i++)
                    {
                        field.Append(line[i]);
                    }
                    fields.Add(field.ToString().Trim());
                }
                if (i >= line.Length)
                {
                    return fields.ToArray();
                }
                i += DelimiterLength(line, i);
            }
        }

        private int DelimiterLength(string line, int index)
        {
            foreach (string d in delimiters)
            {
                if (string.CompareOrdinal(line, index, d, 0, d.Length) == 0)
                {
                    return d.Length;
                }
            }
            return 0;
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
