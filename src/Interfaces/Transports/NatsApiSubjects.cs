using System.Text;

namespace MITERIO.Api.Client.Contracts.Interfaces.Transports;

/// <summary>
/// Builds and parses the NATS subjects MITERIO API traffic rides on. A subject is ".": separated, and
/// the same string serves as both a concrete publish address and a subscription pattern- so the
/// data subject is also how a subscriber filters, which is why payload routing lives here rather
/// than being recovered by splitting the subject back apart.
///
/// The shape mirrors the NetMQ transport's "command"/"data" frames in the natural direction: the
/// command direction is a per-client request/reply subject, and the data direction carries
/// publications whose final token names the payload topic. Keeping all of that in one class is also
/// what keeps the two transports from drifting apart on the detail that actually bites- building a
/// pattern instead of an address, which NATS does not catch on its own (see
/// <see cref="DataWildcardSubject"/>).
/// </summary>
public static class NatsApiSubjects
{
    /// <summary>Root token that scopes all MITERIO API traffic, so a shared broker can coexist with other tenants.</summary>
    public const string RootPrefix = "rf.api";

    /// <summary>
    /// The exact final token of a command subject. Matching is by exact token equality, never a substring test- a topic that merely
    /// contains this text (or one ending in it) is not a command.
    /// </summary>
    public const string CommandSubjectSuffix = "cmd";

    /// <summary>
    /// Infix between the user token and a data subject's topic token.
    /// </summary>
    public const string DataSubjectInfix = "pub";

    /// <summary>
    /// The subject a client publishes its commands to, and that the API host subscribes to.
    /// </summary>
    public static string CommandSubject(string userName) =>
        $"{RootPrefix}.{Sanitize(userName)}.{CommandSubjectSuffix}";

    /// <summary>
    /// The concrete subject for a publication of one payload topic to one client- used on the publish side.
    /// </summary>
    public static string DataSubject(string userName, string payloadTopic) =>
        $"{RootPrefix}.{Sanitize(userName)}.{DataSubjectInfix}.{payloadTopic}";

    /// <summary>
    /// The subscription pattern covering every publication to one client, in every payload topic- a multi-token
    /// wildcard, since the topic is itself dot-separated. This is built separately from the <see cref="DataSubject"/>
    /// address, because a '>' is only valid as the lone final token of a subscription and never inside a publish address.
    /// </summary>
    public static string DataWildcardSubject(string userName) =>
        $"{RootPrefix}.{Sanitize(userName)}.{DataSubjectInfix}.>";

    /// <summary>
    /// Sanitizes a value for embedding in a subject. NATS subjects are ".": separated and the value ends up as a literal token, so any
    /// character other than a letter, digit or '-' is escaped rather than allowed to break the subject structure.
    ///
    /// <para>A null or empty value, or one made of letters, digits and '-' alone, is returned exactly as it was.</para>
    ///
    /// <para>Every other character is written as '_' followed by its four-digit hexadecimal code. Since '_' is itself escaped, distinct
    /// inputs cannot collapse to the same token, so the same user's command and data subjects keep sharing their token.</para>
    /// </summary>
    public static string Sanitize(string userName)
    {
        // Null and empty come back unchanged; no escaping is attempted.
        if (string.IsNullOrEmpty(userName))
        {
            return userName;
        }

        // Fast path: a name that needs no escaping is returned without building a new string.
        var allOrdinary = true;
        foreach (var character in userName)
        {
            // char.IsLetterOrDigit accepts Unicode letters and digits too, so those pass through
            // unescaped.
            if (!char.IsLetterOrDigit(character) && character != '-')
            {
                allOrdinary = false;
                break;
            }
        }

        if (allOrdinary)
        {
            return userName;
        }

        // Each escaped character grows from one to five characters; the extra 8 is only an initial
        // capacity hint and the builder grows as needed.
        var builder = new StringBuilder(userName.Length + 8);
        foreach (var character in userName)
        {
            if (char.IsLetterOrDigit(character) || character == '-')
            {
                builder.Append(character);
            }
            else
            {
                // Lowercase four-digit hex of the UTF-16 code unit, so "a.b" becomes "a_002eb" and
                // "a_b" becomes "a_005fb". A surrogate pair is escaped as two separate units.
                builder.Append('_').Append(((int)character).ToString("x4"));
            }
        }

        return builder.ToString();
    }
}
