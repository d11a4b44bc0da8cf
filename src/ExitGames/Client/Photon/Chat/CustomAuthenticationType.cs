/*
 * Authentication type codes for chat, each stored in one byte.
 */
namespace ExitGames.Client.Photon.Chat
{
    public enum CustomAuthenticationType : byte
    {
        Custom = 0,
        Steam = 1,
        Facebook = 2,
        None = 255
    }
}
