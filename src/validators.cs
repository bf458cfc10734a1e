/*
 * WPF validation rules for data-bound inputs. Each rule turns the bound value into text, parses
 * it, and checks it against a range. If a check fails, the rule returns an invalid result with a
 * fixed message; otherwise it returns a valid result with no message. The ranges are: whole
 * numbers from 1, whole numbers from 0, numbers above 0, numbers from 0, any non-empty text, and
 * whole numbers from 1 to 100.
 */
using System;
using System.Windows.Controls;

namespace PokeRclock
{
    public class posintValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // The binding's value is turned into text first, so a value of any type is judged by
            // its string form.
            string str = value.ToString();
            int val = -1;
            // Int32.TryParse without a culture argument uses the current culture. Text such as
            // "12.5" or "" fails here, before the range test.
            if (!Int32.TryParse(str, out val))
            {
                return new ValidationResult(false, "Hodnota musí být celé číslo");
            }
            // Zero and negatives are rejected, so the smallest accepted value is 1.
            if (val < 1)
            {
                return new ValidationResult(false, "Hodnota musí být kladná");
            }
            return new ValidationResult(true, null);
        }
    }

    public class zeroposintValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string str = value.ToString();
            int val = -1;
            if (!Int32.TryParse(str, out val))
            {
                return new ValidationResult(false, "Hodnota musí být celé číslo");
            }
            // Unlike the rule above, zero passes and only negatives fail.
            if (val < 0)
            {
                return new ValidationResult(false, "Hodnota musí být kladná");
            }
            return new ValidationResult(true, null);
        }
    }

    public class posfloatValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string str = value.ToString();
            float val = -1;
            // float.TryParse reads the text with the thread's current culture, so the decimal
            // separator follows the language set by the main window's loadDictionary.
            if (!float.TryParse(str, out val))
            {
                return new ValidationResult(false, "Hodnota musí být číslo");
            }
            // Zero fails as well as negatives, so 0.5 passes and 0 does not.
            if (val <= 0)
            {
                return new ValidationResult(false, "Hodnota musí být kladná");
            }
            return new ValidationResult(true, null);
        }
    }

    public class zeroposfloatValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string str = value.ToString();
            float val = -1;
            if (!float.TryParse(str, out val))
            {
                return new ValidationResult(false, "Hodnota musí být číslo");
            }
            // Zero is accepted here: 0 and 2.5 both pass, while -0.1 fails.
            if (val < 0)
            {
                return new ValidationResult(false, "Hodnota musí být kladná");
            }
            return new ValidationResult(true, null);
        }
    }

    public class stringValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Only the empty string fails; text made only of spaces passes.
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return new ValidationResult(false, "Hodnota musí být zadána");
            }
            return new ValidationResult(true, null);
        }
    }

    public class percentValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            string str = value.ToString();
            int val = -1;
            if (!Int32.TryParse(str, out val))
            {
                return new ValidationResult(false, "Hodnota musí být celé číslo");
            }
            // Both bounds are inclusive: 1 and 100 pass, while 0 and 101 fail, each with its own
            // message.
            if (val < 1)
            {
                return new ValidationResult(false, "Hodnota musí být kladná");
            }
            if (val > 100)
            {
                return new ValidationResult(false, "Hodnota nesmí být vyšší než 100");
            }
            return new ValidationResult(true, null);
        }
    }
}
