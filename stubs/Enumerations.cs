// Stands in for the maker's MITERIO.Contracts library (enumerations), which no registry serves.
// Each enumeration holds the members that the client contracts name, plus None as the default.
// The fixed sets of the masks:
//   ESportMask.ESports                  = ESoccer (the electronic sports)
//   EProviderIdentityMask.Independents  = every provider but the internal ones (Internal_Processing)
namespace MITERIO.Contracts.Enumerations;

public enum ESport { None = 0, Soccer, ESoccer }

[Flags]
public enum ESportMask
{
    None = 0,
    Soccer = 1 << (int)ESport.Soccer,
    ESoccer = 1 << (int)ESport.ESoccer,
    ESports = ESoccer,
    All = Soccer | ESoccer
}

public enum EProviderIdentity { None = 0, Internal_Processing, Exchange, Bookmaker }

[Flags]
public enum EProviderIdentityMask
{
    None = 0,
    Internal_Processing = 1 << (int)EProviderIdentity.Internal_Processing,
    Exchange = 1 << (int)EProviderIdentity.Exchange,
    Bookmaker = 1 << (int)EProviderIdentity.Bookmaker,
    Independents = Exchange | Bookmaker,
    All = Internal_Processing | Exchange | Bookmaker
}

public enum EPriceKind { None = 0, Ask }

public enum EEventPhase { None = 0, Warmup, Match, Ending }

public enum EClockPeriod { None = 0 }

public enum EEventType { None = 0, Outright }

public enum EAgeGroup { None = 0 }

public enum EOrderProcessingStatus { None = 0, Processed, Completed }

public enum EOrderSettlementStatus { None = 0, Settled }

public enum EOrderFailureReason { None = 0 }

public enum EOrderCancellationReason { None = 0 }

public enum EExpireType { None = 0 }

public enum EOrderSide { None = 0 }

public enum EOrderType { None = 0 }

public enum EBetslipSource { None = 0 }

public enum EBetPlacementStatus { None = 0, Unmatched, Matched }

public enum EBetRejectReason { None = 0 }

public enum EBetResult { None = 0, Undecided, Void }

public enum EBetVoidReason { None = 0 }

public enum ESelectionError { None = 0 }

public enum ESerializationFormat { Unknown = 0, Json, MessagePack }
