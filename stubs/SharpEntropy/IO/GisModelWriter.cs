// Stand-in for SharpEntropy.IO (not served by NuGet): writes a GIS model as UTF-8 text.
using System.Globalization;
using System.IO;
using System.Text;

namespace SharpEntropy.IO
{
    /// <summary>
    /// Layout, one item a line: "GIS", the outcome count and names, the predicate count, then for
    /// each predicate its name and a line of "outcome weight" pairs.
    /// </summary>
    public class GisModelWriter
    {
        private Stream mOutput;

        public GisModelWriter(Stream output)
        {
            mOutput = output;
        }

        public void Persist(GisModel model)
        {
            StreamWriter writer = new StreamWriter(mOutput, new UTF8Encoding(false), 4096, true);
            writer.WriteLine("GIS");
            writer.WriteLine(model.OutcomeNames.Length);
            foreach (string outcome in model.OutcomeNames)
                writer.WriteLine(outcome);
            writer.WriteLine(model.PredicateNames.Length);
            for (int p = 0; p < model.PredicateNames.Length; p++)
            {
                writer.WriteLine(model.PredicateNames[p]);
                StringBuilder line = new StringBuilder();
                for (int k = 0; k < model.Outcomes[p].Length; k++)
                    line.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:R} ", model.Outcomes[p][k], model.Parameters[p][k]);
                writer.WriteLine(line.ToString().Trim());
            }
            writer.Flush();
        }
    }
}
