// Stand-in for SharpEntropy.IO (not served by NuGet): reads what GisModelWriter writes.
using System.Globalization;
using System.IO;
using System.Text;

namespace SharpEntropy.IO
{
    public class GisModelReader
    {
        internal string[] OutcomeNames;
        internal string[] PredicateNames;
        internal int[][] Outcomes;
        internal double[][] Parameters;

        /// <summary>
        /// Only the layout of the stub writer parses here; SharpEntropy's own model files, which
        /// also hold the correction constant and parameter, are not read.
        /// </summary>
        public GisModelReader(Stream input)
        {
            StreamReader reader = new StreamReader(input, Encoding.UTF8);
            if (reader.ReadLine() != "GIS")
                throw new InvalidDataException("Not a GIS model");
            OutcomeNames = new string[int.Parse(reader.ReadLine())];
            for (int o = 0; o < OutcomeNames.Length; o++)
                OutcomeNames[o] = reader.ReadLine();
            int predicateCount = int.Parse(reader.ReadLine());
            PredicateNames = new string[predicateCount];
            Outcomes = new int[predicateCount][];
            Parameters = new double[predicateCount][];
            for (int p = 0; p < predicateCount; p++)
            {
                PredicateNames[p] = reader.ReadLine();
                string[] pairs = reader.ReadLine().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                Outcomes[p] = new int[pairs.Length / 2];
                Parameters[p] = new double[pairs.Length / 2];
                for (int k = 0; k < pairs.Length / 2; k++)
                {
                    Outcomes[p][k] = int.Parse(pairs[2 * k]);
                    Parameters[p][k] = double.Parse(pairs[2 * k + 1], CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
