/*
 * Handles the log-on exchange. PktLogin serializes the interface version, the database version,
 * the login and an MD5 hash of the password. Parse reads the device's answer into a LoginData. A
 * successful answer carries database connection details whose password is hidden by XOR with an
 * MD5 of the log-on password, so Parse needs that same password. LoginData.IsValid then tells
 * whether the details can be used.
 */
using System.Text;

namespace RunModule
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Security.Cryptography;

	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;
	using RunModule.norrinix_run.Properties;


	internal sealed class PktLogin : ISphinxRequestData
	{
		internal const byte SUCCESS = 0;
		internal const byte INCORRECT_INTERFACE = 1;
		internal const byte ERROR_ACCESS_TO_DB = 2;
		internal const byte INCORRECT_LOGIN = 3;
		internal const byte INCORRECT_PASS = 4;
		internal const byte INCORRECT_DB_VER = 5;

		internal const int DB_TYPE_INTERNAL_MYSQL = 1;
		internal const int DB_TYPE_EXTERNAL_MYSQL = 3;

		internal const byte CMND = 0x6B;

		internal const int VER3_INTERFACE = 3;
		internal const int VER14_INTERFACE = 14;
		private int _dbVer;
		private string _login;
		private byte[] _pass;
		private int _verInt;

		public PacketType Type
		{
			get { return PacketType.Request; }
		}
		public byte Command
		{
			get { return CMND; }
		}
		public int Lenght
		{
			// For login "adm" and the 16-byte MD5 digest: 4 + 4 + 3 + 1 + 16 = 28.
			get { return 4 /*int*/ + 4 /*int*/ + _login.Length + 1 /*zero end*/ + _pass.Length; }
		}

		internal PktLogin(string login, string pass, int dbVer, int verInterface)
		{
			_login = login;
			// Only the digest is kept; the plain password is not stored.
			_pass = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(pass), 0, pass.Length);
			_dbVer = dbVer;
			_verInt = verInterface;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(_verInt.ToByteArray()); // must be first because decides about encryption method
			list.AddRange(_dbVer.ToByteArray());
			list.AddRange(Encoding.ASCII.GetBytes(_login));
			list.Add(0);
			list.AddRange(_pass);
			return list;
		}

		/// <summary>
		/// Parse log-on packet got from device 
		/// </summary>
		internal static LoginData Parse(SphinxPacket packet, string pass, int verInterface)
		{
			// A null password throws before any bytes are read, since decodePass needs it.
			if (pass == null)
				throw new ArgumentException("pass");
			using (var ms = new MemoryStream(packet.UserData.ToArray()))
			{
				using (var rdr = new BinaryReader(ms, Encoding.ASCII))
				{
					var ld = new LoginData()
					{
						ResultCode = rdr.ReadInt32BE(),
					};
					ld.Result = getResultString(ld.ResultCode);
					// On failure only ResultCode and Result are set.
					if (ld.ResultCode != SUCCESS)
						return ld;
					ms.Position = 9 * ProtocolUtils.SIZE_INT + ProtocolUtils.SIZE_INT;	// skibbing 36 + 4 bytes (always empty)
					ld.DBType = (SpxDbType)rdr.ReadInt32BE();
					switch (ld.DBType)
					{
						case SpxDbType.Internal:
							break;
						case SpxDbType.External:
							ld.Host = rdr.ReadSZString();
							break;
						// An unknown database type returns without port, login or password, so
						// IsValid is false.
						default: return ld;
					}
					// Interface 14 answers carry a 128-byte password field; all others carry 16
					// bytes.
					var passLength = (verInterface == VER14_INTERFACE) ? 128 : 16;
					ld.Port = rdr.ReadInt32BE();
					ld.DBLogin = rdr.ReadSZString();
					ld.DBPass = decodePass(rdr.ReadBytes(passLength), pass, passLength);
					return ld;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		private static string getResultString(int result)
		{
			switch (result)
			{
				// Unknown result codes give an empty message.
				default: return string.Empty;
				case SUCCESS: return Resources.SrvLogin;
				case INCORRECT_INTERFACE: return Resources.SrvFailItf;
				case ERROR_ACCESS_TO_DB: return Resources.SrvFailDb;
				case INCORRECT_LOGIN: return Resources.SrvFailLogin;
				case INCORRECT_PASS: return Resources.SrvFailPassw;
				case INCORRECT_DB_VER: return Resources.SrvFailDbVer;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		private static string decodePass(byte[] passRaw, string pass, int length)
		{
			// The key is the MD5 of the password placed between fixed text. Byte i is XORed with
			// key byte i % 16, so in a 128-byte field the 16-byte key repeats eight times.
			var saltedPass = Encoding.ASCII.GetBytes(string.Format("ACS{0}SPHINX", pass));
			var hashed = MD5.Create().ComputeHash(saltedPass, 0, saltedPass.Length);

			var res = new byte[length];
			int i = 0;
			for (; i < length; i++)
			{
				var bt = (byte)(passRaw[i] ^ hashed[i % 16]);
				// Decoding stops at the first zero result byte, which ends the string; if none
				// appears, all length bytes are returned.
				if ((res[i] = bt) == 0) break;
			}
			return Encoding.ASCII.GetString(res, 0, i);
		}
	}

	internal struct LoginData
	{
		#region Props
		internal string Host { get; set; }
		internal int Port { get; set; }
		internal string DBLogin { get; set; }
		internal string DBPass { get; set; }
		internal string Result { get; set; }
		internal int ResultCode { get; set; }
		internal RunModule.SpxDbType DBType { get; set; }
		#endregion

		internal bool IsValid
		{
			// Requires success and both credentials; Host, set only for External answers, is not
			// checked.
			get { return ResultCode == RunModule.PktLogin.SUCCESS && DBLogin != null && DBPass != null; }
		}

	}
}
