/*
 * Mutable record describing one stored device: uid, numeric id and type, a device string, a unique
 * id and a serial number. Every string property starts as an empty string and both integers start
 * at zero. Record value equality compares all six fields.
 */
using AutoMapper;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace dralaria.driver.ixdalin.module.models
{
    public record IxdalinDBDevice
    {
        #region Private fields

        private string _uid = String.Empty;
        private int _id = 0;
        private int _type = 0;
        private string _device = String.Empty;
        private string _uniqId = String.Empty;
        private string _serialno = String.Empty;

        #endregion

        #region Public properties

        public string Uid
        {
            get => _uid;
            set => _uid = value;
        }
        public int Id
        {
            get => _id;
            set => _id = value;
        }
        public int Type
        {
            get => _type;
            set => _type = value;
        }
        public string Device
        {
            get => _device;
            set => _device = value;
        }
        /// <summary>
        /// Backed by _uniqId; the property name differs only in casing.
        /// </summary>
        public string UniqID
        {
            get => _uniqId;
            set => _uniqId = value;
        }
        /// <summary>
        /// Backed by _serialno, so the property and field names differ.
        /// </summary>
        public string Serial
        {
            get => _serialno;
            set => _serialno = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Repeats the empty-string defaults that the field initializers already set; Id and Type
        /// keep their zero initial values.
        /// </summary>
        public  IxdalinDBDevice ()
        {
            _uid = String.Empty;
            _device = String.Empty;
            _uniqId = String.Empty;
            _serialno = String.Empty;
        }

        #endregion
    }

}
