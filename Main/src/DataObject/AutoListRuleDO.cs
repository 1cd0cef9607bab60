using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// A rule that lists automatically between a start and an end time, every so many days;
    /// _ names the columns of the AutoListRule table.
    /// </summary>
    public class AutoListRuleDO : BaseDOType
    {
        public long RuleID { get; set; }
        public string RuleName { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public int ExecutionIntervalInDays { get; set; }
        public bool IsDisabled { get; set; }
        public DateTime? NextExecutionTime { get; set; }

        public static class _
        {
            public const string RuleID = "RuleID";
            public const string RuleName = "RuleName";
            public const string StartTime = "StartTime";
            public const string EndTime = "EndTime";
            public const string ExecutionIntervalInDays = "ExecutionIntervalInDays";
            public const string IsDisabled = "IsDisabled";
            public const string NextExecutionTime = "NextExecutionTime";
            public const string DateCreated = "DateCreated";
            public const string DateLastUpdated = "DateLastUpdated";
        }
    }
}
