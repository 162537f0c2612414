// Stand-in for SharpEntropy (not served by NuGet): one observed outcome with its context.
namespace SharpEntropy
{
    public class TrainingEvent
    {
        private string mOutcome;
        private string[] mContext;

        public TrainingEvent(string outcome, string[] context)
        {
            mOutcome = outcome;
            mContext = context;
        }

        public string Outcome
        {
            get { return mOutcome; }
        }

        public string[] Context
        {
            get { return mContext; }
        }
    }

    public delegate void TrainingProgressEventHandler(object sender, TrainingProgressEventArgs e);

    public class TrainingProgressEventArgs : System.EventArgs
    {
        private string mMessage;

        public TrainingProgressEventArgs(string message)
        {
            mMessage = message;
        }

        public string Message
        {
            get { return mMessage; }
        }
    }
}
