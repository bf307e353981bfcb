/*
 * Holds the numeric payload identifiers that the command classes reference through WellKnownId and
 * PayloadType, and maps each one back to a display name. Values fall into blocks: KeepAlive alone
 * at 1, 5000–5003 for connect and setup commands, 5010–5013 for queries, 5020–5025 for trading
 * commands, 5100–5116 for status and market data, 5120–5123 for entity changes, 5200–5217 for
 * orders and bets, and 5300–5301 for activity.
 */
namespace MITERIO.Api.Client.Contracts.Constants;

public static class ApiPayload
{
    /// <summary>
    /// These are const, so their values are compiled into every assembly that references them.
    /// Changing one means rebuilding those assemblies, and the attributes on the command classes
    /// carry the number itself.
    /// </summary>
    public const int KeepAlive = 1;

    public const int ConnectCommand = 5000;

    public const int SecureConnectCommand = 5001;

    public const int DisconnectCommand = 5002;

    public const int SetupCommand = 5003;

    public const int MarketQueryCommand = 5010;

    public const int OrderQueryCommand = 5011;

    public const int StatusQueryCommand = 5012;

    public const int BalanceQueryCommand = 5013;

    public const int GetVolumeCommand = 5020;

    public const int PlaceOrderCommand = 5021;

    public const int CancelOrderCommand = 5022;

    public const int PlaceParlayOrderCommand = 5023;

    public const int GetParlayVolumeCommand = 5024;

    public const int PlaceExchangeOrderCommand = 5025;

    public const int CommandStatus = 5030;

    public const int QueryStatus = 5100;

    public const int ProviderStatus = 5101;

    public const int ServerStatus = 5102;

    public const int SetupStatus = 5103;

    public const int Announcement = 5104;

    public const int Event = 5110;

    public const int MarketGroup = 5111;

    public const int Market = 5112;

    public const int Selection = 5114;

    public const int Price = 5115;

    public const int PriceBook = 5116;

    public const int RegionChange = 5120;

    public const int LeagueChange = 5121;

    public const int TeamChange = 5122;

    public const int EntityMerge = 5123;
    
    /// <summary>
    /// This constant is declared out of numeric order: TradingSummary is 5150, while ParlayVolume
    /// below is 5131.
    /// </summary>
    public const int TradingSummary = 5150;

    public const int ParlayVolume = 5131;

    public const int Order = 5200;

    public const int Bet = 5201;

    public const int ParlayOrder = 5202;

    public const int ParlaySelection = 5203;

    public const int OrderRejected = 5210;

    public const int OrderAccepted = 5211;

    public const int OrderProcessingUpdate = 5212;

    public const int OrderSettlementUpdate = 5213;

    public const int BetCreated = 5214;

    public const int BetPlacementUpdate = 5215;

    public const int BetSettlementUpdate = 5216;

    public const int ParlayOrderAccepted = 5217;

    public const int TradingActivity = 5300;

    public const int SettlementActivity = 5301;


    /// <summary>
    /// Each constant above has its own arm. A switch expression rejects, at compile time, an arm
    /// for a value already matched, so giving a new constant a duplicate value and adding it here
    /// fails the build. Any other number returns "Unknown Payload Type".
    /// </summary>
    public static string NameOf(int payloadType)
    {
        // Most arms return the constant's own name, but several return other text. SetupStatus
        // gives "SubscriptionStatus", PriceBook gives "ExchangePrice", and the four Update
        // constants drop that suffix. BetCreated shares "Bet" with Bet, so NameOf(5214) and
        // NameOf(5201) both return "Bet", and a name cannot be mapped back to one number.
        return payloadType switch
        {
            KeepAlive => nameof(KeepAlive),
            ConnectCommand => nameof(ConnectCommand),
            SecureConnectCommand => nameof(SecureConnectCommand),
            DisconnectCommand => nameof(DisconnectCommand),
            SetupCommand => nameof(SetupCommand),
            MarketQueryCommand => nameof(MarketQueryCommand),
            OrderQueryCommand => nameof(OrderQueryCommand),
            StatusQueryCommand => nameof(StatusQueryCommand),
            BalanceQueryCommand => nameof(BalanceQueryCommand),
            GetVolumeCommand => nameof(GetVolumeCommand),
            PlaceOrderCommand => nameof(PlaceOrderCommand),
            CancelOrderCommand => nameof(CancelOrderCommand),
            PlaceParlayOrderCommand => nameof(PlaceParlayOrderCommand),
            GetParlayVolumeCommand => nameof(GetParlayVolumeCommand),
            CommandStatus => nameof(CommandStatus),
            QueryStatus => nameof(QueryStatus),
            ProviderStatus => nameof(ProviderStatus),
            ServerStatus => nameof(ServerStatus),
            SetupStatus => "SubscriptionStatus",
            Announcement => nameof(Announcement),
            Event => nameof(Event),
            MarketGroup => nameof(MarketGroup),
            Market => nameof(Market),
            Selection => nameof(Selection),
            Price => nameof(Price),
            PriceBook => "ExchangePrice",
            RegionChange => nameof(RegionChange),
            LeagueChange => nameof(LeagueChange),
            TeamChange => nameof(TeamChange),
            EntityMerge => nameof(EntityMerge),
            Order => nameof(Order),
            OrderRejected => nameof(OrderRejected),
            OrderAccepted =>nameof(OrderAccepted),
            OrderProcessingUpdate => "OrderProcessing",
            OrderSettlementUpdate => "OrderSettlement",
            Bet => nameof(Bet),
            BetCreated => nameof(Bet),
            BetPlacementUpdate => "BetPlacement",
            BetSettlementUpdate => "BetSettlement",
            ParlayOrder => nameof(ParlayOrder),
            ParlaySelection => nameof(ParlaySelection),
            ParlayOrderAccepted => nameof(ParlayOrderAccepted),
            PlaceExchangeOrderCommand => nameof(PlaceExchangeOrderCommand),
            TradingSummary => nameof(TradingSummary),
            ParlayVolume => nameof(ParlayVolume),
            TradingActivity => nameof(TradingActivity),
            SettlementActivity => nameof(SettlementActivity),
            _ => "Unknown Payload Type"
        };
    }
}
