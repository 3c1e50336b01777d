/*
 * Contract for a message with a command byte and length, serializable to T.
 */
namespace RunModule
{
    interface ISerializable<out T>
    {
        byte Command { get; }

        int Lenght { get; }

        T Serialize();
    }
}
