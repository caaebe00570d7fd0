using System;


namespace TMPro
{
    /// <summary>
    /// Validator that restricts input to numbers.
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function. Returns the char that was validated. Set to an empty character if invalid.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only ASCII digits pass: the digit is added to text and pos moves forward by one.
            // Anything else returns (char)0, leaving text and pos unchanged.
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }
}
