/*
 * FluentValidation rules that mirror the settings tree: each validator checks its own fields and
 * hands nested objects to the validator for their type. Validating a MifareSettings therefore
 * reaches every key, while the read settings get only presence checks.
 */
using FluentValidation;

namespace Brivimex.Mifare.Validation
{
    public class AESKeyValidator : AbstractValidator<AESKey>
    {
        public AESKeyValidator()
        {
            // NotEmpty fails for a null key; FluentValidation skips child validators on null
            // properties, which is why callers put NotEmpty before SetValidator.
            RuleFor(x => x).NotEmpty();
        }
    }

    public class MifareKeyPairValidator : AbstractValidator<MifareKeyPair>
    {
        public MifareKeyPairValidator()
        {
            RuleFor(x => x.KeyA).NotEmpty().SetValidator(new AESKeyValidator());
            RuleFor(x => x.KeyB).NotEmpty().SetValidator(new AESKeyValidator());
        }
    }

    public class MifareBrivimexValidator : AbstractValidator<MifareBrivimexKeys>
    {
        public MifareBrivimexValidator()
        {
            RuleFor(x => x.MasterKey).NotEmpty().SetValidator(new AESKeyValidator());
            // The list must be non-empty and hold exactly 16 pairs (Constants.SECTOR_COUNT), so 15
            // or 17 pairs fail the Must check. Each entry is then checked by
            // MifareKeyPairValidator.
            RuleFor(x => x.KeysToSectors0To15).NotEmpty().Must(x => x.Count == Constants.SECTOR_COUNT).WithMessage("the number of elements in the list exceeds the allowed number (16)")
                .ForEach((x) => x.SetValidator(new MifareKeyPairValidator()));
        }
    }

    public class MifareReadSettingsValidator : AbstractValidator<MifareReadSettings>
    {
        public MifareReadSettingsValidator()
        {
            RuleFor(x => x.MifarePlusKeyA).NotEmpty();
            RuleFor(x => x.MifareClassicKeyA).NotEmpty();
            // NotEmpty on a ushort fails only for its default value, 0.
            RuleFor(x => x.SectorNumber).NotEmpty();
        }
    }

    public class MifareSecuritySettingsValidator : AbstractValidator<MifareSecuritySettings>
    {
        public MifareSecuritySettingsValidator()
        {
            RuleFor(x => x.EncryptPanCodeKey).NotEmpty().SetValidator(new AESKeyValidator());
            RuleFor(x => x.MifareBrivimex).NotEmpty().SetValidator(new MifareBrivimexValidator());
        }
    }

    public class MifareSettingsValidator : AbstractValidator<MifareSettings>
    {
        public MifareSettingsValidator()
        {
            RuleFor(x => x.MifareRead).NotEmpty().SetValidator(new MifareReadSettingsValidator());
            RuleFor(x => x.Security).NotEmpty().SetValidator(new MifareSecuritySettingsValidator());
        }
    }
}
