/*
 * Converts between annotated classes and protocol-buffer style byte sequences using reflection.
 * ProtoMessageAttribute gives a class its message number, and each ProtoFieldAttribute subtype
 * gives a field its parameter number and selects the value handler. Build packs each non-null
 * field and wraps the result as one length-delimited message. Extract parses one embedded message,
 * checks its number, and writes the parsed parameters into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Transport.Parse
{
	/// <summary>
	/// Фабрика извлечения и формирования полей сообщений в формате ProtocolBuffers
	/// </summary>
	internal static class ProtoFabric
	{
		/// <summary>
		/// Построить последовательность пакетов РБЦы из произвольного класса
		/// </summary>
		/// <typeparam name="T">Тип объекта</typeparam>
		/// <param name="instance">Объект</param>
		/// <returns>Последовательность в виде List<byte></returns>
		internal static List<byte> Build<T>(this T instance) where T : class
		{
			// Without a message attribute there is no message number to wrap the result with, so
			// the caller gets null rather than an empty list.
			var message = typeof(T).GetCustomAttribute<ProtoMessageAttribute>();
			if (null == message)
			{
				return null;
			}

			var result = new List<byte>();
			// Only instance fields, public or not, that carry a field attribute take part;
			// properties are ignored.
			foreach (var element in typeof(T)
				.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
				.Select(p => new { Prop = p, Attr = p.GetCustomAttribute<ProtoFieldAttribute>() })
				.Where(p => null != p.Attr).ToDictionary(p => p.Prop, p => p.Attr))
			{
				var value = element.Key.GetValue(instance);
				// An int? or bool? field with no value boxes to null and adds no bytes, so the
				// parameter stays absent. A set value boxes to a plain int or bool, so the casts
				// in Pack succeed.
				if (null != value)
				{
					IProtoValue extractor = null;
					switch (element.Value)
					{
						case ProtoFieldBoolAttribute attribute:
						{
							extractor = new BoolValue();
							break;
						}
						case ProtoFieldIntAttribute attribute:
						{
							var pfi = element.Value as ProtoFieldIntAttribute;
							// Repeated ints get the list handler and single ints get the scalar
							// one. Both receive the attribute's limit, which is always present
							// because MaxValue is a plain int.
							extractor = pfi.IsRepeated ? (IProtoValue) new IntArrayValue(pfi.MaxValue) : new IntValue(pfi.MaxValue);
							break;
						}
						case ProtoFieldBytesAttribute attribute:
						{
							extractor = new BytesValue();
							break;
						}
					}

					if (null == extractor)
					{
						throw new System.InvalidProgramException("cann`t specify extractor!");
					}

					// A handler returns an empty list for a value it refuses, so that parameter
					// contributes no bytes.
					result.AddRange(extractor.Pack(value, element.Value.Number));
				}
			}

			return ProtocolBufferHelper.BuildLengthDelimeted(message.Number, result);
		}

		/// <summary>
		/// Извлечь объект нужного типа из последовательности pb - сообщений
		/// </summary>
		/// <typeparam name="T">Требуемый тип объекта</typeparam>
		/// <param name="data">Последовательность из pb - сообщений</param>
		/// <returns>Объект запрашиваемого типа</returns>
		internal static T Extract<T>(this List<byte> data) where T : class
		{
			var message = typeof(T).GetCustomAttribute<ProtoMessageAttribute>();
			if (null == message)
			{
				return default;
			}

			var offset = 0;
			// Parsing starts at offset zero and accepts only a message whose number matches this
			// class's number; anything else yields null. The parameters map is keyed by parameter
			// number.
			if (!ProtocolBufferHelper.TryParseEmbeddedMessage(data, ref offset, out var type, out var parameters) ||
			    type != message.Number)
			{
				return default;
			}

			// T needs a parameterless constructor. Its fields are then set by reflection, which
			// also works for the readonly fields the message classes declare.
			var instance = Activator.CreateInstance<T>();
            foreach (var element in typeof(T)
				.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
				.Select(p => new { Prop = p, Attr = p.GetCustomAttribute<ProtoFieldAttribute>() })
				.Where(p=>null != p.Attr).ToDictionary(p=> p.Prop, p=> p.Attr))
			{
				if (element.Key.FieldType != element.Key.FieldType)
				{
					continue;
				}

                // A parameter missing from the message leaves the field at its default, such as
                // null for int?.
                if (!parameters.TryGetValue(element.Value.Number, out var param))
                {
                    continue;
                }

                IProtoValue extractor = null;
				switch (element.Value)
				{
					case ProtoFieldBoolAttribute attribute:
					{
						extractor = new BoolValue();
						break;
					}
					case ProtoFieldIntAttribute attribute:
					{
						var pfi = element.Value as ProtoFieldIntAttribute;
						extractor = pfi.IsRepeated ? (IProtoValue) new IntArrayValue(pfi.MaxValue) : new IntValue(pfi.MaxValue);
						break;
					}
					case ProtoFieldBytesAttribute attribute:
					{
                        extractor = new BytesValue();
						break;
					}
					case ProtoFieldStringAttribute attribute:
					{
						extractor = new StringValue();
						break;
					}
				}

				if (null == extractor)
				{
					throw new System.InvalidProgramException("cann`t specify extractor!");
				}

				// A null from the handler means the raw value had the wrong shape or broke the
				// limit, so the field keeps its default instead of causing a failure.
				var value = extractor.Extract(param);
				if (null != value)
				{
					element.Key.SetValue(instance, value);
				}
			}

			return instance;
		}

		#region Специфичные типы значимых полей

		/// <summary>
		/// Обобщённый провайдер обёрток параметров, необходимых для pb-сообщений
		/// </summary>
		/// <typeparam name="T">Тип возвращаемых значений</typeparam>
		private abstract class ProtoValue<T>: IProtoValue
		{
			public abstract List<byte> Pack(Object raw, ulong paramNumber);
			protected abstract T extract(Object raw);
			public Object Extract(Object raw)
			{
				return extract(raw);
			}
		}

		private sealed class BoolValue : ProtoValue<bool?>
		{
			/// <summary>
			/// Encodes true as varint 1 and false as varint 0.
			/// </summary>
			public override List<byte> Pack(Object raw, ulong paramNumber) => ProtocolBufferHelper.BuildVarintParameter(((bool) raw) ? (ulong) 1 : 0, paramNumber);
			protected override bool? extract(Object raw)
			{
				if (null == raw || !(raw is ulong))
				{
					return null;
				}

				var value = (ulong) raw;
				// Only 0 and 1 are valid: 0 gives false, 1 gives true, and 2 or more gives null.
				return 1 < value ? (bool?) null : value == 1;
			}
		}

		private sealed class IntValue : ProtoValue<int?>
		{
			/// <summary>
			/// A value above the limit is dropped by returning no bytes; with limit 255, the value
			/// 300 produces an empty list.
			/// </summary>
			public override List<byte> Pack(Object raw, ulong paramNumber) => _maxValue.HasValue && (int) raw > _maxValue.Value ? 
                    new List<byte>() : ProtocolBufferHelper.BuildVarintParameter((ulong) (int) raw, paramNumber);
			protected override int? extract(Object raw)
			{
				if (null == raw || !(raw is ulong))
				{
					return null;
				}

				var value = (ulong) raw;
				// The limit is compared as unsigned and is inclusive: with limit 1024, a raw 1024
				// passes and 1025 yields null.
				return _maxValue.HasValue && value > (uint) _maxValue.Value ? (int?) null : (int) value;
			}

			private readonly int? _maxValue;

			internal IntValue(int? maxValue)
			{
				_maxValue = maxValue;
			}
		}

		private sealed class BytesValue : ProtoValue<IReadOnlyList<byte>>
		{
			public override List<byte> Pack(object raw, ulong paramNumber) 
				=> raw is IReadOnlyList<byte> value ?
					ProtocolBufferHelper.BuildLengthDelimeted(paramNumber, value) : new List<byte>();
			/// <summary>
			/// Only a List&lt;byte&gt; from the parser is accepted; any other raw shape gives null.
			/// </summary>
			protected override IReadOnlyList<byte> extract(Object raw)
				=> null == raw ? null : !(raw is List<byte>) ? (IReadOnlyList<byte>) null : raw as List<byte>;
		}

		private sealed class StringValue : ProtoValue<string>
		{
			public override List<byte> Pack(object raw, ulong paramNumber) => new List<byte>();
			/// <summary>
			/// Renders each byte as two uppercase hex digits, so the bytes 0x0A and 0xFF become
			/// "0AFF".
			/// </summary>
			protected override string extract(Object raw)
				=> null == raw ? null : !(raw is List<byte>) ? (string) null : 
					string.Join(string.Empty, ((List<byte>) raw).Select(b => b.ToString("X2")));
		}

		private sealed class IntArrayValue : ProtoValue<IReadOnlyList<int>>
		{
			/// <summary>
			/// Each value within the limit becomes its own varint parameter under the same number.
			/// With limit 255, the list 3, 300, 7 packs as two parameters.
			/// </summary>
			public override List<byte> Pack(object raw, ulong paramNumber) 
				=> (raw as IReadOnlyList<int>).Where(value => !_maxValue.HasValue || value <= _maxValue.Value)
					.SelectMany(value => ProtocolBufferHelper.BuildVarintParameter((ulong) value, paramNumber)).ToList();

			protected override IReadOnlyList<int> extract(object raw)
			{
				var result = new List<int>();
				if (null != raw)
				{
					// The parser may supply a single ulong or a List<ulong>, so both are folded
					// into one list. Null or any other shape gives an empty list, never null.
					if (raw is ulong)
					{
						result.Add((int) (ulong) raw);
					}
					else if (raw is List<ulong>)
					{
						result.AddRange((raw as List<ulong>).Select(v => (int) v));
					}
				}

				if (_maxValue.HasValue)
				{
					// Out-of-range entries are removed one by one rather than rejecting the whole
					// list: 3, 300, 7 with limit 255 becomes 3, 7.
					result.RemoveAll(value => value > _maxValue.Value);
				}

				return result;
			}

			private readonly int? _maxValue;

			internal IntArrayValue(int? maxValue)
			{
				_maxValue = maxValue;
			}
		}

		private interface IProtoValue
		{
			object Extract(object raw);
			List<byte> Pack(object raw, ulong paramNumber);
		}
		#endregion
	}

	#region Атрибуты

	/// <summary>
	/// Атрибутивная маркировка полей для pb сообщения
	/// </summary>
	internal abstract class ProtoFieldAttribute : Attribute
	{
		protected ProtoFieldAttribute(ulong number, Type requiredFieldType, bool isRepeated = false)
		{
			Number = number;
			IsRepeated = isRepeated;
			RequiredFieldType = requiredFieldType;
		}

		/// <summary>
		/// Номер параметра в pb - сообщении
		/// </summary>
		internal readonly ulong Number;

		/// <summary>
		/// Флаг повторяющегося параметра
		/// </summary>
		internal readonly bool IsRepeated;

		/// <summary>
		/// Тип данных, хранимых в поле с этим атрибутом
		/// </summary>
		internal readonly Type RequiredFieldType;
	}

	/// <summary>
	/// Bool - поле pb - сообщения
	/// </summary>
	internal sealed class ProtoFieldBoolAttribute : ProtoFieldAttribute
	{
		internal ProtoFieldBoolAttribute(ulong number, bool isRepeated = false)
			: base(number, typeof(bool), isRepeated)
		{
		}
	}

	/// <summary>
	/// Int - поле pb - сообщения
	/// </summary>
	internal sealed class ProtoFieldIntAttribute : ProtoFieldAttribute
	{
		internal ProtoFieldIntAttribute(ulong number, int maxValue, bool isRepeated = false)
			: base(number, typeof(int), isRepeated)
		{
			MaxValue = maxValue;
		}

		/// <summary>
		/// Максимально допустимое значение. 
		/// </summary>
		internal readonly int MaxValue;
	}

	/// <summary>
	/// Последовательность байтов - поле pb - сообщения
	/// </summary>
	internal sealed class ProtoFieldBytesAttribute : ProtoFieldAttribute
	{
		internal ProtoFieldBytesAttribute(ulong number)
			: base(number, typeof(IReadOnlyList<byte>), false)
		{
		}
	}

	internal sealed class ProtoFieldStringAttribute : ProtoFieldAttribute
	{
		internal ProtoFieldStringAttribute(ulong number)
			: base(number, typeof(string), false)
		{
		}
	}

	/// <summary>
	/// Атрибут параметра, относящего pb - сообщение к классу, в котором он помечен
	/// </summary>
	internal sealed class ProtoMessageAttribute : Attribute
	{
		/// <summary>
		/// Extract rejects data whose embedded message carries a different number.
		/// </summary>
		internal ProtoMessageAttribute(ulong number)
		{
			Number = number;
		}

		/// <summary>
		/// Номер сообщения
		/// </summary>
		internal readonly ulong Number;
	}

	#endregion
}
