/*
 * Holds one outgoing request together with its context: the tree node that started it, the encoded
 * PPK request, whether a longer delay applies, and a text description. Only the description can
 * change after construction. RubegNotifyArgs carries a single info string as event data.
 */
using System;
using DRAREREX.Misc;

namespace RunModule
{
    class TransportReact
    {
        /// <summary>
        /// Инициатор запроса на перемещение (устройство или группа устройств)
        /// </summary>
        internal RubiconTreeBase Initiator
        {
            get;
            private set;
        }

        /// <summary>
        /// Закодированная посылка
        /// </summary>
        internal PPKRequest Request
        {
            get;
            private set;
        }

        /// <summary>
        /// Set only through the constructors and false unless a caller passes true.
        /// </summary>
        internal bool ExtenededDelay
        {
            get;
            private set;
        }

        /// <summary>
        /// Описание команды
        /// </summary>
        internal string CommandDescription
        {
            get;
            set;
        }

        internal TransportReact(RubiconTreeBase initiator, PPKRequest request, bool extenededDelay = false)
        {
            this.Initiator = initiator;
            this.Request = request;
            this.ExtenededDelay = extenededDelay;
            // The description starts as an empty string, so objects built by this constructor
            // never hold a null description.
            this.CommandDescription = String.Empty;
        }

        internal TransportReact(RubiconTreeBase initiator, PPKRequest request, string commandDescription, bool extenededDelay = false)
        {
            this.Initiator = initiator;
            this.Request = request;
            this.ExtenededDelay = extenededDelay;
            // The description is stored as given, so a null passed here remains null.
            this.CommandDescription = commandDescription;
        }

    }

    /// <summary>
    /// Event data with one read-only text value, fixed at construction.
    /// </summary>
    class RubegNotifyArgs : EventArgs
    {
        internal string Info
        {
            get;
            private set;
        }

        internal RubegNotifyArgs(string info)
        {
            this.Info = info;
        }
    }
}
