/*
 * Holds timing data for one measured entity, with nested measurements for the calls made beneath
 * it.
 */
using System;
using System.Collections.ObjectModel;

namespace Common.DataObject
{
    public class PerformanceDataDOType : BaseDOType
    {
        public long PerformanceDataID;
        public string ReferenceID;
        public EntityTypeEnum EntityType;
        public EntityNameEnum EntityName;
        public int TotalNumInvocations;
        public double TotalExecutionTimeInMS;
        public DateTime StartTime;
        public string Input;

        public Collection<PerformanceDataDOType> ChildrenPerformanceDataDOs { get; private set; }

        /// <summary>
        /// Each instance gets a fresh GUID ReferenceID, counts one invocation and stamps StartTime
        /// in UTC at construction, so create it when timing starts.
        /// </summary>
        public PerformanceDataDOType(EntityTypeEnum entityType, EntityNameEnum entityName = EntityNameEnum.UnKnown)
        {
            ReferenceID = Guid.NewGuid().ToString();
            EntityType = entityType;
            EntityName = entityName;
            TotalNumInvocations = 1;
            StartTime = DateTime.UtcNow;
            ChildrenPerformanceDataDOs = new Collection<PerformanceDataDOType>();
        }

        public void AddInput (string name, string value)
        {
            // Appends name=value; pairs, so AddInput("id", "7") then AddInput("n", "x") gives
            // "id=7;n=x;". A null Input starts out as empty.
            Input += name + "=" + value + ";";
        }
    }
}
