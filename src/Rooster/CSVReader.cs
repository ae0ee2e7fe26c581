using UnityEngine;

using System.Text.RegularExpressions;
using System.Linq;

namespace Rooster
{
    public class CSVReader
    {
        // outputs the content of a 2D array, useful for checking the importer
        public static void DebugOutputGrid(string[,] grid)
        {
            string textOutput = string.Empty;
            // GetUpperBound returns the last index, so with a grid allocated one larger than the
            // data every cell is printed.
            for (int y = 0; y < grid.GetUpperBound(1); y++)
            {
                for (int x = 0; x < grid.GetUpperBound(0); x++)
                {

                    textOutput += grid[x, y];
                    textOutput += "|";
                }
                textOutput += "\n";
            }
            Debug.Log(textOutput);
        }

        public static string[,] SplitCsvGrid(string csvText)
        {
            // Splits on newline only; a trailing carriage return is matched as a separator by the
            // line regex.
            string[] lines = csvText.Split("\n"[0]);

            // finds the max width of row
            int width = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] row = SplitCsvLine(lines[i]);
                width = Mathf.Max(width, row.Length);
            }

            // creates new 2D string grid to output to
            string[,] outputGrid = new string[width + 1, lines.Length + 1];
            for (int y = 0; y < lines.Length; y++)
            {
                string[] row = SplitCsvLine(lines[y]);
                for (int x = 0; x < row.Length; x++)
                {
                    outputGrid[x, y] = row[x];

                    // This line was to replace "" with " in my output. 
                    // Include or edit it as you wish.
                    outputGrid[x, y] = outputGrid[x, y].Replace("\"\"", "\"");
                }
            }

            return outputGrid;
        }

        // splits a CSV row 
        public static string[] SplitCsvLine(string line)
        {
            // Each match is one field: an empty position before a comma, a quoted field allowing
            // doubled quotes, or an unquoted run; group 1 holds the value.
            return (from Match m in System.Text.RegularExpressions.Regex.Matches(line,
				@"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
				System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
                    select m.Groups[1].Value).ToArray();
        }
    }
}
