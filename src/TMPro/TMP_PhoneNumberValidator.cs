/*
 * Builds a phone number in the form "(123) 456-7890" one digit at a time, inserting the brackets,
 * space and dash itself.
 */
using System;
using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Validator that restricts input to phone numbers.
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        // Custom text input validation function. Returns the char that was validated. Set to an empty character if invalid.
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // Any non-digit is rejected and text and pos stay unchanged.
            if (ch < '0' || ch > '9')
                return (char)0;

            int len = text.Length;
            // The loop only acts at i == len, where it appends. Each earlier pass sets pos but is
            // overwritten, so pos ends as the new text length. For example, "(12" plus '3' becomes
            // "(123) " with pos 6, and "(123) 45" plus '6' becomes "(123) 456-" with pos 10.
            for (int i = 0; i < len + 1; i++)
            {
                if (i == 0)
                {
                    // With empty text, the first digit gets the opening bracket, as in "(5" with
                    // pos 2.
                    if (i == len)
                        text = "(" + ch;
                   
                    pos = 2;
                }
                else if (i == 1)
                {
                    if (i == len)
                        text += ch; 
                    
                    pos = 2;
                }
                else if (i == 2)
                {
                    if (i == len)
                        text += ch;

                    pos = 3;
                }
                else if (i == 3)
                {
                    if (i == len)
                        text += ch + ") ";
                   
                    pos = 6;
                }
                else if (i == 4)
                {
                    // Lengths 4, 5 and 9 only occur if text was built elsewhere; the separators
                    // then go before the digit.
                    if (i == len)
                        text += ") " + ch; 
                   
                    pos = 7;
                }
                else if (i == 5)
                {
                    if (i == len)
                        text += " " + ch; 
                    
                    pos = 7;
                }
                else if (i == 6)
                {
                    if (i == len)
                        text += ch;
                 
                    pos = 7;
                }
                else if (i == 7)
                {
                    if (i == len)
                        text += ch;
                  
                    pos = 8;
                }
                else if (i == 8)
                {
                    if (i == len)
                        text += ch + "-";
                  
                    pos = 10;
                }
                else if (i == 9)
                {
                    if (i == len)
                        text += "-" + ch; 

                    pos = 11;
                }
                else if (i == 10)
                {
                    if (i == len)
                        text += ch;
                    
                    pos = 11;
                }
                else if (i == 11)
                {
                    if (i == len)
                        text += ch;
                 
                    pos = 12;
                }
                else if (i == 12)
                {
                    if (i == len)
                        text += ch;

                    pos = 13;
                }
                else if (i == 13)
                {
                    if (i == len)
                        text += ch; 

                    pos = 14;
                }
            }

            // At 14 or more characters no branch appends, pos becomes 14, and ch is still
            // returned.
            return ch;
        }
    }
}
