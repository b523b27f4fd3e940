namespace vsoftware
{
    /// <summary>
    /// Progress reporting for a long task running off the UI thread.
    /// </summary>
    public interface IProgressCallback
    {
        void Begin(int minimum, int maximum);
        void SetText(string text);
        void StepTo(int val);
        void End();
    }
}
