using System;
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;
using DRAREREX.Misc;



namespace SharpUtils
{
    public static class CoreMessageHelper
    {
        /// <summary>
        /// Возвращает сообщение определенному объекту об использовании переданых состояний.
        /// </summary>
        /// <param name="objectType">Тип объекта для установки состояния</param>
        /// <param name="objectId">ID объекта для установки состояния</param>
        /// <param name="states">Список аргументов для установки состояний</param>
        public static Msg GetSetStateMessage(string objectType, string objectId, params string[] states)
        {
            // The message has source type CORE and an empty id. The target goes in the objtype and
            // objid parameters.
            var msg = new Msg("CORE", string.Empty, "SET_STATE", string.Empty, (IEventFlags)null);
            msg.SetParam("objtype", objectType);
            msg.SetParam("objid", objectId);
            // States are joined with '|'; for example, ("armed","alarm") becomes "armed|alarm".
            msg.SetParam("state", string.Join("|", states));
            return msg;
        }

        /// <summary>
        /// Creating the simple Msg object.
        /// </summary>
        /// <param name="sourceType">Source src_type of the Msg object.</param>
        /// <param name="sourceId">Source src_id of the Msg object.</param>
        /// <param name="action">Action of the Msg object.</param>
        /// <param name="parameters">Dictionary of parameters for inject in the Msg object.</param>
        public static Msg CreateMessage(string sourceType, string sourceId, string action, Dictionary<string, object> parameters = null)
        {
            var message = new Msg(sourceType, sourceId, action);
            setMessageParameters(parameters, message);
            return message;
        }

        /// <summary>
        /// Setting parameters for particular Msg object by the dictionary of parameters.
        /// </summary>
        /// <param name="parameters">Dictionary of parameters for inject in the Msg object.</param>
        /// <param name="message">Msg object.</param>
        private static void setMessageParameters(Dictionary<string, object> parameters, Msg message)
        {
            if (parameters == null)
                return;
            foreach (var parameter in parameters)
            {
                // Null becomes an empty string, bool becomes 1 or 0, and everything else uses
                // ToString.
                if (parameter.Value == null)
                {
                    message.SetParam(parameter.Key, string.Empty);
                }
                else if (parameter.Value.GetType() == typeof(bool))
                {
                    message.SetParamInt(parameter.Key, (bool)(parameter.Value) == true ? 1 : 0);
                }
                else
                {
                    message.SetParam(parameter.Key, parameter.Value.ToString());
                }
            }
        }

        public static Msg GetUpdateObjectMessage(string objectType, string objectId, Dictionary<string, object> parameters)
        {
            var message = new Msg("CORE", string.Empty, "UPDATE_OBJECT");
            message.SetParam("objtype", objectType);
            message.SetParam("objid", objectId);
            setMessageParameters(parameters, message);
            return message;
        }

        /// <summary>
        /// Создание сообщения с требованием создает объект в ядре с заданным объетктом и ID родительского объекта.
        /// </summary>
        /// <param name="objectType">Тип создаваемого объекта.</param>
        /// <param name="objectId">ID создаваемого объекта.</param>
        /// <param name="parentId">ID родительского объекта.</param>
        /// <param name="parameters">Полезные параметры, для создаваемых объектов (порт ETM, Hardware адаптера, uintellect_id, card_id и пр.)</param>
        /// <returns>Сообщение на создания объекта в ядре.</returns>
        public static Msg GetCreateObjectMessage(string objectType, string objectId, string parentId, Dictionary<string, object> parameters)
        {
            var message = new Msg("CORE", string.Empty, "CREATE_OBJECT");
            message.SetParam("parent_id", parentId);
            message.SetParam("objtype", objectType);
            // objid is left out when empty, so the target chooses the id.
            if (!string.IsNullOrEmpty(objectId))
                message.SetParam("objid", objectId);
            setMessageParameters(parameters, message);
            return message;
        }

        /// <summary>
        /// Создание сообщения с требованием создает объект в ядре без определенного объекта и с заданным ID родительского объекта.
        /// </summary>
        /// <param name="objectType">Тип создаваемого объекта.</param>
        /// <param name="parentId">ID родительского объекта.</param>
        /// <param name="parameters">Полезные параметры, для создаваемых объектов (порт ETM, Hardware адаптера, uintellect_id, card_id и пр.)</param>
        /// <returns>Сообщение на создания объекта в ядре.</returns>
        public static Msg GetCreateObjectMessage(string objectType, string parentId, Dictionary<string, object> parameters)
        {
            return GetCreateObjectMessage(objectType, null, parentId, parameters);
        }

        /// <summary>
        /// Создание сообщения с требованием удаления объекта в ядре.
        /// </summary>
        /// <param name="objectType">Тип удаляемого объекта.</param>
        /// <param name="objectId">ID удаляемого объекта.</param>
        /// <returns>Сообщение на удаление объекта в ядре.</returns>
        public static Msg GetDeleteObjectMessage(string objectType, string objectId)
        {
            var message = new Msg("CORE", string.Empty, "DELETE_OBJECT");
            message.SetParam("objid", objectId);
            message.SetParam("objtype", objectType);
            return message;
        }

        /// <summary>
        /// Simple getting the Msg object. It's like <see cref="CreateMessage(string, string, string, Dictionary{string, object})"/>, but src_type and src_id are passed like parameters.
        /// </summary>
        /// <param name="objectType">Source src_type of the Msg object.</param>
        /// <param name="objectId">Source src_id of the Msg object.</param>
        /// <param name="action">Action of the Msg object.</param>
        /// <param name="parameters">Dictionary of parameters for inject in the Msg object.</param>
        public static Msg GetMessage(string objectType, string objectId, string action, Dictionary<string, object> parameters)
        {
            var message = new Msg(objectType, objectId, action);
            setMessageParameters(parameters, message);
            return message;
        }
    }
}
