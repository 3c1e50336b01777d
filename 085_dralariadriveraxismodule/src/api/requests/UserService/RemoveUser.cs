/*
 * Builds the remove-user request from one or more tokens. The private constructor allows only the
 * Create factories, and Content wraps the tokens in RemoveUserRoot, which nests them as a "Token"
 * list under "axudb:RemoveUser". RemoveUserResponse declares no members.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService
{
    public record RemoveUser : UserRequest
    {
        private RemoveUser() { }
        private List<string> _tokens = new List<string>();
            
        /// <summary>
        /// Keeps the caller's list by reference rather than copying it.
        /// </summary>
        public static RemoveUser Create(List<string> tokens)
        {
            return new RemoveUser()
            {
                _tokens = tokens
            };
        }
            
        /// <summary>
        /// A single token becomes a one-element list, so the serialized shape matches the list
        /// overload.
        /// </summary>
        public static RemoveUser Create(string token)
        {
            return new RemoveUser()
            {
                _tokens = new List<string>() { token }
            };
        }

        /// <inheritdoc />
        public override object Content => new RemoveUserRoot(_tokens);
    }

    #region RemoveUser models

    public record AxudbRemoveUser
    {
        public AxudbRemoveUser(List<string> tokens)
        {
            Tokens = tokens;
        }
        
        public AxudbRemoveUser(string token)
        {
            Tokens = new List<string> { token };
        }

        /// <summary>
        /// Without arguments, Tokens stays an empty list.
        /// </summary>
        public AxudbRemoveUser() { }

        [JsonPropertyName("Token")]
        public List<string> Tokens { get; set; } = new List<string>();
    }

    public record RemoveUserRoot
    {
        /// <summary>
        /// Without arguments, axudbRemoveUser is a new empty AxudbRemoveUser, not null.
        /// </summary>
        public RemoveUserRoot()  { }

        public RemoveUserRoot(List<string> tokens)
        {
            axudbRemoveUser = new AxudbRemoveUser(tokens);
        }
        
        public RemoveUserRoot(string user)
        {
            axudbRemoveUser = new AxudbRemoveUser(new List<string> { user });
        }

        [JsonPropertyName("axudb:RemoveUser")]
        public AxudbRemoveUser axudbRemoveUser { get; set; } = new AxudbRemoveUser();
    }
    
    public record RemoveUserResponse;
    
    #endregion
}
