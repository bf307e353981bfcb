/*
 * Defines an order query sent with protobuf-net. It can target one order by its server or client
 * ID, or filter by user, event, creation window, update time, and processing or settlement status.
 * Optional GUIDs travel as strings through private proxy properties, so an absent or malformed
 * value comes back as null rather than an error. Constructors chain to the parameterless one,
 * which assigns a new RequestId and includes both sports and parlay orders. ToString summarizes
 * the active filters, and IsSameWithPeriodOverlap matches two queries that differ at most by a
 * later UpdatedAfter.
 */
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Enumerations;
using MITERIO.Contracts.Interfaces;

namespace MITERIO.Api.Client.Contracts.Commands.Queries
{
    /// <summary>
    /// Queries unsettled orders. Settled orders are in the historical database.
    /// Unsettled orders may also reside in the historical database for reporting purposes.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.OrderQueryCommand)]
    public class ApiOrderQueryCommand : IApiQueryCommand, IApiUserCommand
    {
        /// <summary>
        /// Unique API user request identifier selected by the user.
        /// This ID is also used in relevant notifications.
        /// </summary>
        [ProtoIgnore]
        public Guid RequestId { get; set; }

        /// <summary>
        /// The request ID falls back to Guid.Empty on bad text, unlike the order ID proxies below,
        /// which fall back to null.
        /// </summary>
        [ProtoMember(1, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        [ProtoMember(2)]
        public string? SecurityToken { get; set; }

        [ProtoMember(3)]
        public string? UserName { get; set; }

        [ProtoMember(10)]
        public bool IncludeSportsOrders { get; set; }

        [ProtoMember(11)]
        public bool IncludeParlayOrders { get; set; }

        /// <summary>
        /// The unique API user global order ID (GUID) previously received in some other confirmation notification.
        /// </summary>
        [ProtoIgnore]
        public Guid? OrderId { get; set; }

        /// <summary>
        /// An unset OrderId produces a null string, so the field is left out of the message. On
        /// read, a missing or unparsable value maps back to null, which keeps "no ID filter"
        /// distinct from Guid.Empty.
        /// </summary>
        [ProtoMember(20, Name = nameof(OrderId))]
        private string? OrderIdValue
        {
            get => OrderId?.ToString();

            set => OrderId = Guid.TryParse(value, out var r) ? r : null;
        }

        /// <summary>
        /// Or, the unique API user local order ID (GUID) previously used in the Create* command.
        /// </summary>
        [ProtoIgnore]
        public Guid? ClientOrderId { get; set; }

        /// <summary>
        /// Uses the same null-preserving round trip as OrderIdValue, applied to the client-side ID.
        /// </summary>
        [ProtoMember(21, Name = nameof(ClientOrderId))]
        private string? ClientOrderIdValue
        {
            get => ClientOrderId?.ToString();

            set => ClientOrderId = Guid.TryParse(value, out var r) ? r : null;
        }

        /// <summary>
        /// True when either ID is set. The GUID constructor sets exactly one of them, but both
        /// remain independently assignable.
        /// </summary>
        [ProtoIgnore]
        public bool IsSingleEntityQuery => OrderId is not null || ClientOrderId is not null;

        /// <summary>
        /// Get all (sports and parlay) orders for an event.
        /// </summary>
        [ProtoMember(22)]
        public long? EventId { get; set; }

        /// <summary>
        /// When the order has been created, *from* date-time.
        /// </summary>
        [ProtoMember(24)]
        public DateTime? CreatedAfter { get; set; }

        /// <summary>
        /// When the order has been created, *before* date-time.
        /// </summary>
        [ProtoMember(25)]
        public DateTime? CreatedBefore { get; set; }

        /// <summary>
        /// When the order has been last updated.
        /// </summary>
        [ProtoMember(26)]
        public DateTime? UpdatedAfter { get; set; }

        [ProtoMember(30)]
        public EOrderProcessingStatus? ProcessingStatus { get; set; }

        [ProtoMember(31)]
        public EOrderSettlementStatus? SettlementStatus { get; set; }

        /// <summary>
        /// Both include flags start true, so a query built in code covers every order kind until it
        /// is narrowed. A deserialized instance skips this constructor and gets the flags only from
        /// the message, false when absent.
        /// </summary>
        public ApiOrderQueryCommand()
        {
            RequestId = Guid.NewGuid();
            IncludeSportsOrders = true;
            IncludeParlayOrders = true;
        }

        public ApiOrderQueryCommand(string userName) :
            this()
        {
            UserName = userName;
        }

        /// <summary>
        /// isClientId chooses which ID property receives the GUID, and the other stays null. For
        /// example, new ApiOrderQueryCommand(g, true) sets ClientOrderId to g and leaves OrderId
        /// null.
        /// </summary>
        public ApiOrderQueryCommand(Guid orderId, bool isClientId = false) :
            this()
        {
            if (isClientId)
            {
                ClientOrderId = orderId;
            }
            else
            {
                OrderId = orderId;
            }
        }

        public ApiOrderQueryCommand(DateTime updatedAfter) :
            this()
        {
            UpdatedAfter = updatedAfter;
        }

        /// <summary>
        /// createdAfter is the lower bound of the creation window and createdBefore the upper one.
        /// </summary>
        public ApiOrderQueryCommand(DateTime createdAfter, DateTime createdBefore) :
            this()
        {
            CreatedAfter = createdAfter;
            CreatedBefore = createdBefore;
        }


        [ProtoIgnore]
        public EApiCommand Id => EApiCommand.OrderQuery;

        [ProtoIgnore]
        public string? Origin { get; set; }


        /// <summary>
        /// The arms run top to bottom. A single-order ID wins over every filter, then EventId, then
        /// a full creation window, then UpdatedAfter, each combined with whichever status fields
        /// are set. A query with only CreatedAfter, or with only a status, reaches the final arm,
        /// which prints every filter field.
        /// </summary>
        public override string ToString() => this switch
        {
            { OrderId: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, OrderId: {OrderId}]",
            { ClientOrderId: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, ClientOrderId: {ClientOrderId}]",
            { EventId: not null, ProcessingStatus: not null, SettlementStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, EventId: {EventId}, ProcessingStatus: {ProcessingStatus}, SettlementStatus: {SettlementStatus}]",
            { EventId: not null, SettlementStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, EventId: {EventId}, SettlementStatus: {SettlementStatus}]",
            { EventId: not null, ProcessingStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, EventId: {EventId}, ProcessingStatus: {ProcessingStatus}]",
            { EventId: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, EventId: {EventId}]",
            { CreatedAfter: not null, CreatedBefore: not null, ProcessingStatus: not null, SettlementStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, Created: from {CreatedAfter} to {CreatedBefore}, ProcessingStatus: {ProcessingStatus}, SettlementStatus: {SettlementStatus}]",
            { CreatedAfter: not null, CreatedBefore: not null, SettlementStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, Created: from {CreatedAfter} to {CreatedBefore}, SettlementStatus: {SettlementStatus}]",
            { CreatedAfter: not null, CreatedBefore: not null, ProcessingStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, Created: from {CreatedAfter} to {CreatedBefore}, ProcessingStatus: {ProcessingStatus}]",
            { CreatedAfter: not null, CreatedBefore: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, Created: from {CreatedAfter} to {CreatedBefore}]",
            { UpdatedAfter: not null, ProcessingStatus: not null, SettlementStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, UpdatedAfter: {UpdatedAfter}, ProcessingStatus: {ProcessingStatus}, SettlementStatus: {SettlementStatus}]",
            { UpdatedAfter: not null, SettlementStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, UpdatedAfter: {UpdatedAfter}, SettlementStatus: {SettlementStatus}]",
            { UpdatedAfter: not null, ProcessingStatus: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, UpdatedAfter: {UpdatedAfter}, ProcessingStatus: {ProcessingStatus}]",
            { UpdatedAfter: not null } => $"[RequestId: {RequestId}, UserName: {UserName}, UpdatedAfter: {UpdatedAfter}]",
            _ => $"[RequestId: {RequestId}, UserName: {UserName}, Created: from {CreatedAfter} to {CreatedBefore}, UpdatedAfter: {UpdatedAfter}, ProcessingStatus: {ProcessingStatus}, SettlementStatus: {SettlementStatus}]"
        };

        /// <summary>
        /// Every filter must match exactly except UpdatedAfter, which may stay the same or move
        /// forward. Nullable DateTime comparison makes &lt;= false when either side is null, so
        /// queries lacking UpdatedAfter never match. RequestId, SecurityToken and Origin are not
        /// compared.
        /// </summary>
        public bool IsSameWithPeriodOverlap(ApiOrderQueryCommand nextCommand) =>
                Id == nextCommand.Id &&
                UserName == nextCommand.UserName &&
                ClientOrderId == nextCommand.ClientOrderId &&
                OrderId == nextCommand.OrderId &&
                IncludeSportsOrders == nextCommand.IncludeSportsOrders &&
                IncludeParlayOrders == nextCommand.IncludeParlayOrders &&
                EventId == nextCommand.EventId &&
                CreatedAfter == nextCommand.CreatedAfter &&
                CreatedBefore == nextCommand.CreatedBefore &&
                ProcessingStatus == nextCommand.ProcessingStatus &&
                SettlementStatus == nextCommand.SettlementStatus &&
                UpdatedAfter <= nextCommand.UpdatedAfter;
    }
}
