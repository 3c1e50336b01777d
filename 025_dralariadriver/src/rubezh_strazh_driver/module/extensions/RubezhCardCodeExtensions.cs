using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using System;
using System.Globalization;

namespace dralaria.driver.rubezh_strazh_driver.module.extensions
{
   public static class RubezhCardCodeExtensions
   {
      /// <summary>
      /// Разбирает строку credential как беззнаковое 64-бит (десятичное или hex, в т.ч. префикс 0x).
      /// </summary>
      public static bool TryParseCredentialUInt64(string? s, out ulong value)
         => tryParseCredentialUInt64(s, out value);

      /// <summary>
      /// Распаковывает видимую часть карты и внутренний card_code контроллера Рубеж.
      /// </summary>
      public static bool TryExtractCardParts(
          string? rubezhCardCode,
          out ulong facilityCode,
          out ulong cardNumber)
      {
         return TryExtractCardParts(rubezhCardCode, out facilityCode, out cardNumber, out _);
      }

      /// <summary>
      /// Распаковывает видимую часть карты и внутренний card_code контроллера Рубеж.
      /// Строки без facility относятся к формату Smart-карточки и должны оставаться без sitecode.
      /// </summary>
      public static bool TryExtractCardParts(
          string? rubezhCardCode,
          out ulong facilityCode,
          out ulong cardNumber,
          out bool isFacilityCardFormat)
      {
         facilityCode = 0;
         cardNumber = 0;
         isFacilityCardFormat = false;

         // Zero is rejected, the same as text that cannot be parsed.
         if (!tryParseCredentialUInt64(rubezhCardCode, out var externalCredential) || externalCredential == 0)
         {
            return false;
         }

         // Только явные 24-битные коды с видимым кодом предприятия считаются
         // пакетом Cardnumber/Sitecode. Более длинные значения API Рубеж
         // используются как Smart-карточки целиком и не должны резать ID.
         if (externalCredential <= 16777215)
         {
            // Example: 0x0A1234 (660020) gives facility 10 and card 4660.
            facilityCode = (externalCredential >> 16) & 0xFF;
            cardNumber = externalCredential & 0xFFFF;
            isFacilityCardFormat = true;
            return true;
         }

         // Values above 24 bits are kept whole as the card number, with facility 0.
         facilityCode = 0;
         cardNumber = externalCredential;
         return true;
      }

      /// <summary>
      /// Собирает строку для API Рубеж (уникальный номер карты / card_code).
      /// </summary>
      public static string? PackRubezhCardCode(
          string? cardNumber,
          string? facilityCode)
      {
         if (!tryParseCredentialUInt64(cardNumber, out var cardNum))
         {
            return null;
         }

         // Packing is the reverse of extraction: card 4660 with facility 10 gives "660020". Card
         // numbers above 0xFFFF are returned as they are and the facility is dropped.
         if (cardNum <= 0xFFFF && tryParseCredentialUInt64(facilityCode, out var fac))
         {
            var packed = (fac << 16) | cardNum;
            return packed.ToString(CultureInfo.InvariantCulture);
         }

         return cardNum.ToString(CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// Для экспорта в другие системы: строка вида (facility)card либо номер карты целиком.
      /// </summary>
      public static string UnpackRubezhCardCode(string? rubezhCardCode)
      {
         if (!TryExtractCardParts(rubezhCardCode, out var fac, out var cardPart, out var isFacilityCardFormat))
         {
            return string.Empty;
         }

         if (isFacilityCardFormat)
         {
            return $"({fac}){cardPart}";
         }

         return cardPart.ToString();
      }

      /// <summary>
      /// Идентификатор карты (Wiegand или SmartCard) без подстановки uid: только из card_code пользователя.
      /// </summary>
      public static bool TryCreateIdentifier(
          string? rubezhCardCode,
          string name,
          out IIdentifier? identifier)
      {
         identifier = null;

         // "0" is excluded here so that it does not become a SmartCard identifier in the
         // parse-failure branch below.
         if (string.IsNullOrWhiteSpace(rubezhCardCode) || rubezhCardCode == "0")
         {
            return false;
         }

         if (!TryExtractCardParts(rubezhCardCode, out var fac, out var cardPart, out var isFacilityCardFormat))
         {
            // Строка не разбирается как ненулевое число:
            // один идентификатор по полной строке, без пар Sitecode/Cardnumber.
            identifier = new Identifier<SmartCard>
            {
               Uid = string.Empty,
               Name = name,
               Id = new SmartCard { Card = rubezhCardCode.Trim() }
            };
            return true;
         }

         if (isFacilityCardFormat)
         {
            identifier = new Identifier<Wiegand>
            {
               Uid = string.Empty,
               Name = name,
               Id = new Wiegand
               {
                  Card = (uint)(cardPart & 0xFFFF),
                  Facility = (uint)(fac & 0xFF)
               }
            };
            return true;
         }

         identifier = new Identifier<SmartCard>
         {
            Uid = string.Empty,
            Name = name,
            Id = new SmartCard
            {
               Card = cardPart.ToString(CultureInfo.InvariantCulture)
            }
         };
         return true;
      }

      private static bool tryParseCredentialUInt64(string? s, out ulong value)
      {
         value = 0;
         if (string.IsNullOrWhiteSpace(s))
         {
            return false;
         }

         // Spaces and then single or double quotes are removed before parsing.
         var t = s.Trim().Trim('"', '\'');

         // Decimal is tried first, so "10" reads as ten even though it is also valid hex.
         if (ulong.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
         {
            return true;
         }

         if (t.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
         {
            return ulong.TryParse(
                t.AsSpan(2),
                NumberStyles.HexNumber,
                CultureInfo.InvariantCulture,
                out value);
         }

         // Without a 0x prefix, the text is read as hex only if it contains a letter from A to F,
         // for example "1f".
         foreach (var c in t)
         {
            if ((c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f'))
            {
               return ulong.TryParse(
                  t,
                  NumberStyles.HexNumber,
                  CultureInfo.InvariantCulture,
                  out value);
            }
         }

         return false;
      }
   }
}
