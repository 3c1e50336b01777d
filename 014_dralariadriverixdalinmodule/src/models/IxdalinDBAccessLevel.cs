/*
 * Plain mutable records for access-level data. IxdalinDBAccessLevel holds a uid, numeric id,
 * device string and a Guid string, while IxdalinInternalAccessLevel pairs a uid with a list of
 * integer device ids. Both start from non-null defaults, so readers do not need null checks after
 * default construction.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace dralaria.driver.ixdalin.module.models
{
    public record IxdalinDBAccessLevel
    {
        #region Private fields

        private string _uid = string.Empty;
        private int _id = 0;
        private string _device = string.Empty;
        private string _guid = string.Empty;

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
        public string Device
        {
            get => _device;
            set => _device = value;
        }

        public string Guid
        {
            get => _guid;
            set => _guid = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Each new instance gets its own random Guid string, so two default-built records differ
        /// in Guid and therefore are not equal by value.
        /// </summary>
        public IxdalinDBAccessLevel()
        {
            Guid = System.Guid.NewGuid().ToString();
        }

        #endregion
    }

    public record IxdalinInternalAccessLevel
    {
        #region Private fields

        private string _uid = string.Empty;
        /// <summary>
        /// Left unassigned here; the constructor sets it to an empty list.
        /// </summary>
        private List<int> _devices;

        #endregion

        #region Public properties

        public string Uid
        {
            get => _uid;
            set => _uid = value;
        }
        /// <summary>
        /// The setter accepts any list, including null, so a caller can replace the empty default.
        /// </summary>
        public List<int> Devices
        {
            get => _devices;
            set => _devices = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Resets the uid and creates an empty device list, so Devices can be appended to right
        /// after construction.
        /// </summary>
        public IxdalinInternalAccessLevel() : base()
        {
            _uid = string.Empty;
            _devices = new List<int>();
        }

        #endregion
    }

}
