/*
 * Ciphers selectable for the secure connect payload; None is zero.
 */
namespace MITERIO.Api.Client.Contracts.Enumerations;

public enum ESecureConnectCipher
{
    None,
    AES_Key256_Block128_PaddingIso10126_ModeCbc,
    ChaCha20_Poly1305
}
