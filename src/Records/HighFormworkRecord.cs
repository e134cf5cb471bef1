/*
 * Stores one timestamped reading from a device node: weight, two tilt angles, two accelerations
 * and five alarm bytes, tied to its client, node and device number. A record starts open. The
 * closing fields hold who closed it, when, and the problem reason, treatment and results. Unlike
 * clients and nodes, it derives from plain Entity, so it has no audit fields or soft deletion.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.HighFormwork.Records
{
    public class HighFormworkRecord : Entity<Guid>, IMultiTenant
    {
        /// <summary>
        /// The setter is protected, so the tenant is fixed at construction and only this class or a
        /// subclass can change it.
        /// </summary>
        public Guid? TenantId { get; protected set; }
        public Guid ClientId { get; set; }
        public Guid NodeId { get; set; }
        [MaxLength(64)]
        public string DeviceNo { get; set; }
        /// <summary>
        /// The caller passes in both ServerTime and RecordTime; this class never sets either from a
        /// clock.
        /// </summary>
        public DateTime ServerTime { get; set; }
        public DateTime RecordTime { get; set; }
        /// <summary>
        /// 板面重量
        /// </summary>
        public double Weight { get; set; }
        /// <summary>
        /// 水平倾斜角
        /// </summary>
        public double Hor { get; set; }
        /// <summary>
        /// 垂直倾斜角
        /// </summary>
        public double Vert { get; set; }
        /// <summary>
        /// 水平加速度
        /// </summary>
        public double Ha { get; set; }
        /// <summary>
        /// 垂直加速度
        /// </summary>
        public double Va { get; set; }
        /// <summary>
        /// The alarm fields are raw bytes copied from the constructor arguments; this class gives
        /// their values no meaning.
        /// </summary>
        public byte AlarmSP { get; set; }
        public byte AlarmCJ { get; set; }
        public byte AlarmLGQJ { get; set; }
        public byte AlarmSPQJ { get; set; }
        /// <summary>
        /// 重量预警
        /// </summary>
        public byte AlarmWei { get; set; }
        public bool IsClosed { get; set; }
        public DateTime CloseTime { get; set; }
        public Guid CloserId { get; set; }
        [MaxLength(64)]
        public string? CloserName { get; set; }
        [MaxLength(2048)]
        public string? ProblemReason { get; set; }
        [MaxLength(2048)]
        public string? TreatmentMethod { get; set; }
        [MaxLength(2048)]
        public string? ProcessingResults { get; set; }

        protected HighFormworkRecord() { }
        public HighFormworkRecord(
            Guid id,
            Guid? tenantId,
            Guid clientId,
            Guid nodeId,
            string deviceNo,
            DateTime serverTime,
            DateTime recordTime,
            double weight,
            double hor,
            double vert,
            double ha,
            double va,
            byte alarmSP,
            byte alarmCJ,
            byte alarmLGQJ,
            byte alarmSPQJ,
            byte alarmWei
            ) : base(id)
        {
            TenantId = tenantId;
            ClientId = clientId;
            NodeId = nodeId;
            DeviceNo = deviceNo;
            ServerTime = serverTime;
            RecordTime = recordTime;
            Weight = weight;
            Hor = hor;
            Vert = vert;
            Ha = ha;
            Va = va;
            AlarmSP = alarmSP;
            AlarmCJ = alarmCJ;
            AlarmLGQJ = alarmLGQJ;
            AlarmSPQJ = alarmSPQJ;
            AlarmWei = alarmWei;

            // A new record always starts open. MinValue, Guid.Empty and null mean "not closed
            // yet", so check IsClosed instead of comparing CloseTime.
            IsClosed = false;
            CloseTime = DateTime.MinValue;
            CloserId = Guid.Empty;
            CloserName = null;
            ProblemReason = null;
            TreatmentMethod = null;
            ProcessingResults = null;
        }
    }
}
