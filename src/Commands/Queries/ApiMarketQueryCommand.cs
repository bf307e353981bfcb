/*
 * Describes a market data request that selects a data source and filters by one of three things:
 * an event key, an event start-time window or the last update time. The message is serialized with
 * protobuf-net. Every constructor chains through the parameterless one, so each command built in
 * code gets a new RequestId and the Current source before its own filter is applied. ToString
 * chooses its summary from the filters that are set.
 */
using Orleans;
using ProtoBuf;
using MITERIO.Api.Client.Contracts.Constants;
using MITERIO.Api.Client.Contracts.Enumerations;
using MITERIO.Api.Client.Contracts.Interfaces.Commands;
using MITERIO.Contracts.Attributes;
using MITERIO.Contracts.Interfaces;
using MITERIO.Contracts.Models.Keys;

namespace MITERIO.Api.Client.Contracts.Commands.Queries
{
    [ProtoContract(SkipConstructor = true)]
    [CompatibilityLevel(CompatibilityLevel.Level300)]
    [PayloadType(ApiPayload.MarketQueryCommand)]
    public class ApiMarketQueryCommand : IApiQueryCommand
    {
        /// <summary>
        /// Unique API user request identifier selected by the user.
        /// This ID is also used in relevant notifications.
        /// </summary>
        [ProtoIgnore]
        public Guid RequestId { get; set; }

        /// <summary>
        /// An unparsable request ID string becomes Guid.Empty, the same value a message without
        /// field 1 leaves behind.
        /// </summary>
        [ProtoMember(1, Name = nameof(RequestId))]
        private string RequestIdValue
        {
            get => RequestId.ToString();

            set => RequestId = Guid.TryParse(value, out var r) ? r : Guid.Empty;
        }

        [ProtoMember(2)]
        public string? SecurityToken { get; set; }

        [ProtoMember(10)]
        public EMarketDataSource DataSource { get; set; }

        [ProtoMember(11)]
        public TreeKey? EventKey { get; set; }

        [ProtoMember(12)]
        public DateTime? EventStartTimeBefore { get; set; }

        [ProtoMember(13)]
        public DateTime? EventStartTimeAfter { get; set; }

        [ProtoMember(14)]
        public DateTime? UpdatedAfter { get; set; }

        /// <summary>
        /// These defaults apply only to instances built in code. Because of SkipConstructor, a
        /// deserialized command takes DataSource from the message, or the enum's default when the
        /// field is absent.
        /// </summary>
        public ApiMarketQueryCommand()
        {
            RequestId = Guid.NewGuid();
            DataSource = EMarketDataSource.Current;
        }

        public ApiMarketQueryCommand(EMarketDataSource dataSource) :
            this()
        {
            DataSource = dataSource;
        }

        public ApiMarketQueryCommand(EMarketDataSource dataSource, TreeKey eventKey) :
            this(dataSource)
        {
            EventKey = eventKey;
        }

        public ApiMarketQueryCommand(EMarketDataSource dataSource, DateTime updatedAfter) :
            this(dataSource)
        {
            UpdatedAfter = updatedAfter;
        }

        /// <summary>
        /// Before is the upper bound and After the lower one. For a window from T1 to T2 with T1
        /// earlier, pass T2 first and then T1.
        /// </summary>
        public ApiMarketQueryCommand(EMarketDataSource dataSource, DateTime eventStartTimeBefore, DateTime eventStartTimeAfter) :
            this(dataSource)
        {
            EventStartTimeBefore = eventStartTimeBefore;
            EventStartTimeAfter = eventStartTimeAfter;
        }

        [ProtoIgnore]
        public EApiCommand Id => EApiCommand.MarketQuery;

        [ProtoIgnore]
        public string? Origin { get; set; }

        /// <summary>
        /// The arms are tested in order. An EventKey wins even when time filters are also set. A
        /// window is shown only when both bounds exist, so a single bound falls through to the
        /// UpdatedAfter arm or to the catch-all, which prints every time field.
        /// </summary>
        public override string ToString() => this switch
        {
            { EventKey: not null } => $"[RequestId: {RequestId}, Source: {DataSource}, EventKey: {EventKey}]",
            { EventStartTimeAfter: not null, EventStartTimeBefore: not null } => $"[RequestId: {RequestId}, Source: {DataSource}, EventStart: from {EventStartTimeAfter} to {EventStartTimeBefore}]",
            { UpdatedAfter: not null } => $"[RequestId: {RequestId}, Source: {DataSource}, UpdatedAfter: {UpdatedAfter}]",
            _ => $"[RequestId: {RequestId}, Source: {DataSource}, EventStartAfter: {EventStartTimeAfter}, EventStartBefore: {EventStartTimeBefore}, UpdatedAfter: {UpdatedAfter}]"
        };

    }
}
