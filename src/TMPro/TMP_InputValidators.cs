/*
 * Two TMP_InputValidator subclasses that filter keystrokes for TMP input fields. Each Validate
 * call gets the current text, caret position and typed character, and may rewrite text and pos
 * through the ref parameters. It returns the accepted character, or '\0' to reject it. The digit
 * validator accepts 0–9 only. The phone validator also inserts the bracket, space and dash of the
 * (XXX) XXX-XXXX layout, choosing what to add from how long the text already is.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;


namespace TMPro
{
    /// <summary>
    /// Numerical input validator
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Accepted digits are appended to the end of text rather than inserted at pos, and pos
        /// moves one place right.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text = text + ch;
                pos += 1;
                return ch;
            }

            // Rejection leaves text and pos unchanged.
            return (char)0;
        }
    }

    /// <summary>
    /// Phone Number Validator
    /// Format: (XXX) XXX-XXXX
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        /// <summary>
        /// Custom text validation function which returns the inserted character.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="pos"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // Return null character if current character is not part of the allowed set.
            if (ch < '0' || ch > '9')
                return (char)0;

            // Only the current length decides what is inserted; the characters already present are
            // never inspected.
            int length = text.Length;

            // Every case sets pos, but text changes only when i equals length. So pos ends at the
            // value set by the case matching the current length.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0: // Do we have 1st (
                        {
                            // Empty text: typing 5 gives "(5", with pos 2.
                            if (i == length) text = "(" + ch; // Insert starting bracket before the char typed.

                            pos = 2;
                            break;
                        }
                    case 1: // Do we have 2nd digit
                        {
                            if (i == length) text += ch;

                            pos = 2;
                            break;
                        }
                    case 2: // Do we have 3rd digit
                        {
                            if (i == length) text += ch;

                            pos = 3; 
                            break;
                        }
                    case 3: //Do we have closing bracket after 3rd digit
                        {
                            // Text "(12" has length 3, so typing 3 gives "(123) " and pos ends at
                            // 6.
                            if (i == length) text += ch + ") ";

                            pos = 6;
                            break;
                        }
                    case 4: //Do we have closing bracket after 3rd digit
                        {
                            // Lengths 4 and 5 add whichever part of ") " is missing before the
                            // digit, so "(123" and "(123)" both continue as "(123) d".
                            if (i == length) text += ") " + ch;

                            pos = 7;
                            break;
                        }
                    case 5: //Do we have closing bracket after 3rd digit
                        {
                            if (i == length) text += " " + ch;

                            pos = 7;
                            break;
                        }
                    case 6: //Do we have closing bracket after 3rd digit
                        {
                            if (i == length) text += ch;

                            pos = 7;
                            break;
                        }
                    case 7: //Do we have first digit after dash?
                        {
                            if (i == length) text += ch;

                            pos = 8;
                            break;
                        }
                    case 8: //Do we have second digit after dash?
                        {
                            // "(123) 45" plus 6 becomes "(123) 456-", so the length and pos are
                            // both 10.
                            if (i == length) text += ch + "-";

                            pos = 10;
                            break;
                        }
                    case 9: //Do we have dash before char?
                        {
                            if (i == length) text += "-" + ch;

                            pos = 11;
                            break;
                        }
                    case 10: //Do we have char after 3rd digit?
                        {
                            if (i == length) text += ch;

                            pos = 11;
                            break;
                        }
                    case 11: //Do we have 4th digit?
                        {
                            if (i == length) text += ch;

                            pos = 12;
                            break;
                        }
                    case 12: //Do we have 5th digit?
                        {
                            if (i == length) text += ch;

                            pos = 13;
                            break;
                        }
                    case 13: // Do we have 6th digit?
                        {
                            // Length 13 plus the last digit completes the 14-character "(123)
                            // 456-7890".
                            if (i == length) text += ch;

                            pos = 14;
                            break;
                        }
                    // At length 14 or more no case appends anything, and pos ends at 14 from case
                    // 13.
                    default:
                        break;
                }
            }

            // Returns the digit itself; all insertion has already been done through the ref
            // parameter.
            return ch;
        }
    }
}
