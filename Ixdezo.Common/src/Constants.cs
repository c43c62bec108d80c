namespace Ixdezo.Common
{
    /// <summary>
    /// Section names shared by every model file: the case, the runs list and each run's own inputs.
    /// </summary>
    public class Constants
    {
        public static Section CASE_SEC = "CASE";
        public static Section RUNS_SEC = "RUNS";
        public static Section RUN_SEC = "RUN";
    }
}
