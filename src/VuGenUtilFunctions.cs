namespace OpticUtil
{
    using System;
    using System.IO;
    using System.Text;

    public static class VuGenUtilFunctions
    {
        private const string StartTransaction = "lr_start_transaction(";

        /// <summary>
        /// Returns the run of spaces and tabs that the text starts with.
        /// </summary>
        public static string GetLinePrefixSpacesTabs(string text)
        {
            return text.Substring(0, text.Length - text.TrimStart(' ', '\t').Length);
        }

        /// <summary>
        /// Adds an Optic transaction header after each line that starts a transaction, unless the
        /// next line already is that header, and returns how many headers were added.
        /// </summary>
        public static int ProcessTransText(string[] lines, out StringBuilder newText)
        {
            newText = new StringBuilder();
            int added = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    newText.Append(Environment.NewLine);
                }
                newText.Append(lines[i]);
                int start = lines[i].IndexOf(StartTransaction);
                int end = lines[i].LastIndexOf(')');
                if (start < 0 || end < start + StartTransaction.Length)
                {
                    continue;
                }
                start += StartTransaction.Length;
                string header = GetLinePrefixSpacesTabs(lines[i]) + "web_add_header(\"X-Optic-Transaction\", " + lines[i].Substring(start, end - start) + ");";
                if (i + 1 < lines.Length && lines[i + 1] == header)
                {
                    continue;
                }
                newText.Append(Environment.NewLine);
                newText.Append(header);
                added++;
            }
            return added;
        }

        /// <summary>
        /// Adds the transaction headers to every .c file of the folder that needs them.
        /// </summary>
        public static void ProcessDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                return;
            }
            // Latin-1 maps each byte to one char, so the rest of a file is written back byte for
            // byte, whatever its encoding.
            Encoding encoding = Encoding.GetEncoding(28591);
            foreach (string file in Directory.GetFiles(dir, "*.c"))
            {
                string[] lines = File.ReadAllText(file, encoding).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                StringBuilder sb = null;
                if (ProcessTransText(lines, out sb) > 0)
                {
                    File.WriteAllText(file, sb.ToString(), encoding);
                }
            }
        }
    }
}
