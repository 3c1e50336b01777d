/*
 * Holds the user name, password, address, port and secure-connection flag for a connection, and
 * prints them with the password masked; with-expressions and deconstruction work as they do on a
 * positional record struct.
 */
using System.Text;

namespace dralaria.driver.oblerex.module.services.api.models;

public record struct ConnectionSettings
{
    public ConnectionSettings(string UserName,
                              string Password,
                              string Address,
                              int    Port,
                              bool   SecureConnection)
    {
        this.UserName         = UserName;
        this.Password         = Password;
        this.Address          = Address;
        this.Port             = Port;
        this.SecureConnection = SecureConnection;
    }

    public string UserName
    {
        // A readonly getter lets readonly members such as Deconstruct read the property without a
        // defensive copy.
        readonly get;
        set;
    }

    public string Password
    {
        readonly get;
        set;
    }

    public string Address
    {
        readonly get;
        set;
    }

    public int Port
    {
        readonly get;
        set;
    }

    public bool SecureConnection
    {
        readonly get;
        set;
    }

    public readonly void Deconstruct(out string UserName,
                                     out string Password,
                                     out string Address,
                                     out int    Port,
                                     out bool   SecureConnection)
    {
        UserName         = this.UserName;
        Password         = this.Password;
        Address          = this.Address;
        Port             = this.Port;
        SecureConnection = this.SecureConnection;
    }

    public override string ToString()
    {
        // PrintMembers runs on a with-copy whose Password is asterisks of equal length, so
        // "secret" prints as "******" and this instance is unchanged; the text lists members
        // without the type name or braces, and a null Password, as in a default instance, makes
        // Length throw.
        var       sb=new StringBuilder();
        (this with
        {
            Password = new('*',
                           Password.Length)
        }).PrintMembers(sb);

        return sb.ToString();
    }
}
