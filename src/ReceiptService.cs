namespace MelveDex.Engine.Core
{
    using System;

    using Domain;
    using Domain.EFT;

    /// <summary>
    /// Builds fixed-width receipt text and decides which receipts must be printed.
    /// </summary>
    public sealed class ReceiptService
    {
        /// <summary>
        /// Creates new line with padding and add to receipt lines
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="receipt">The receipt.</param>
        /// <param name="receiptLog">The receipt log.</param>
        public static void CreateLine(string line, ref Receipt receipt, ref string receiptLog)
        {
            // receiptLog mirrors the receipt as newline-separated text, one line per added
            // ReceiptLine.
            receiptLog += line + "\n";
            receipt.Lines.Add(new ReceiptLine { Line = line });
        }

        /// <summary>
        /// Creates new line with padding and add to receipt lines
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="textWeight">The text weight.</param>
        /// <param name="receipt">The receipt.</param>
        /// <param name="receiptLog">The receipt log.</param>
        public static void CreateLine(string line, TextWeight textWeight, ref Receipt receipt, ref string receiptLog)
        {
            receiptLog += line + "\n";
            receipt.Lines.Add(new ReceiptLine { Line = line, TextWeight = textWeight });
        }

        /// <summary>
        /// Align and create line
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <param name="receiptWidth">Width of the receipt.</param>
        /// <param name="receipt">The receipt.</param>
        /// <param name="receiptLog">The receipt log.</param>
        /// <returns>Returns the receipt with the right justified and left string</returns>
        public static Receipt AlignLineAndCreateLine(string left, string right, int receiptWidth, Receipt receipt, ref string receiptLog)
        {
            // Equality also splits, because left and right filling the width exactly would leave
            // no gap. With width 20, "Card" and a 16-character right part split it 8/8: the first
            // half goes beside "Card", the second is right-aligned on its own line.
            if (left.Length + right.Length >= receiptWidth)
            {
                // Only the right part is split. left must not be longer than receiptWidth, or the
                // padding width goes negative and PadLeft throws.
                int splitValueIndex = right.Length / 2;
                string rightFirstPart = right.Substring(0, splitValueIndex);
                string rightSecondPart = right.Substring(splitValueIndex);

                CreateLine(AlignLine(left, rightFirstPart, receiptWidth), ref receipt, ref receiptLog);
                CreateLine(AlignLine(string.Empty, rightSecondPart, receiptWidth), ref receipt, ref receiptLog);
            }
            else
            {
                CreateLine(AlignLine(left, right, receiptWidth), ref receipt, ref receiptLog);
            }

            return receipt;
        }

        /// <summary>
        /// Align and create line
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <param name="receiptWidth">Width of the receipt.</param>
        /// <param name="textWeight">The text weight.</param>
        /// <param name="receipt">The receipt.</param>
        /// <param name="receiptLog">The receipt log.</param>
        /// <returns>Returns the receipt with the right justified and left string</returns>
        public static Receipt AlignLineAndCreateLine(string left, string right, int receiptWidth, TextWeight textWeight, Receipt receipt, ref string receiptLog)
        {
            if (left.Length + right.Length >= receiptWidth)
            {
                int splitValueIndex = right.Length / 2;
                string rightFirstPart = right.Substring(0, splitValueIndex);
                string rightSecondPart = right.Substring(splitValueIndex);

                CreateLine(AlignLine(left, rightFirstPart, receiptWidth), textWeight, ref receipt, ref receiptLog);
                CreateLine(AlignLine(string.Empty, rightSecondPart, receiptWidth), textWeight, ref receipt, ref receiptLog);
            }
            else
            {
                CreateLine(AlignLine(left, right, receiptWidth), textWeight, ref receipt, ref receiptLog);
            }

            return receipt;
        }

        /// <summary>
        /// Aligns the line by adding the output to the right side of the line.
        /// This can be used when padding an output making it align with the left side string.
        /// </summary>
        /// <param name="left">The output starting at the left side in the line</param>
        /// <param name="right">The output starting at the right side in the line</param>
        /// <param name="receiptWidth">Width of the receipt</param>
        /// <returns>Returns the left and right output in a line </returns>
        public static string AlignLine(string left, string right, int receiptWidth)
        {
            // With width 20, "Total" and "12.00" give "Total" followed by "12.00" padded to 15
            // characters, for 20 in total. If right is longer than that gap, PadLeft leaves it
            // unchanged and the line exceeds the width.
            int rightAllignPos = receiptWidth - left.Length;
            string rightAllignString = right.PadLeft(rightAllignPos);
            return left + rightAllignString;
        }

        /// <summary>
        /// Aligns the line by adding the output to the right side of the line.
        /// This can be used when padding an output making it align with the left side string.
        /// </summary>
        /// <param name="left">The output starting at the left side in the line</param>
        /// <param name="center">The output that gets padded to the center of the receipt</param>
        /// <param name="right">The output starting at the right side in the line</param>
        /// <param name="receiptWidth">Width of the receipt</param>
        /// <returns>Returns the left and right output in a line </returns>
        public static string AlignLine(string left, string center, string right, int receiptWidth)
        {
            string output = "";

            // Branch order matters. When all three parts are empty, the first branch returns left
            // as it is.
            if (string.IsNullOrEmpty(center) && string.IsNullOrEmpty(right))
            {
                output = left;
            }
            else if (string.IsNullOrEmpty(left) && string.IsNullOrEmpty(center))
            {
                output = right.PadLeft(receiptWidth);
            }
            else if (string.IsNullOrEmpty(left) && string.IsNullOrEmpty(right))
            {
                // Centre start is (width - length) / 2. With width 20 and a 4-character centre,
                // padding to 12 puts it at column 8; with width 21 the extra space falls on the
                // right.
                int centerPosition = (receiptWidth - center.Length) / 2 + center.Length;
                output = center.PadLeft(centerPosition);
            }
            else if (string.IsNullOrEmpty(center))
            {
                output = left + right.PadLeft(receiptWidth - left.Length);
            }
            else
            {
                output = left;
                // The centre is placed against the full width, so the characters left already used
                // are subtracted. If left reaches past the centre start, the centre follows it
                // with no padding.
                int centerPosition = (receiptWidth - center.Length) / 2 + center.Length - output.Length;
                output += center.PadLeft(Math.Max(centerPosition, 0));
                int newRightAllignPos = output.Length;
                // Right fills whatever width remains. If left and centre already fill the width,
                // right follows them with no padding.
                output += right.PadLeft(Math.Max(receiptWidth - newRightAllignPos, 0));
            }

            return output;
        }

        /// <summary>
        /// Checks if it is mandatory to print customer receipt
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>Returns a bool value indicating if it is mandatory to print customer receipt</returns>
        public static bool CheckIfMandatoryToPrintCustomerReceipt(TransactionResponse response)
        {
            bool returnValue = false;

            // Any status other than Approved or PartiallyApproved forces the customer receipt.
            if (!response.AuthorizationStatus.Equals(AuthorizationStatus.Approved) &&
                !response.AuthorizationStatus.Equals(AuthorizationStatus.PartiallyApproved))
            {
                returnValue = true;
            }
            else if (response.VerificationMethod.Equals(EFTVerificationMethod.Signature) ||
                response.VerificationMethod.Equals(EFTVerificationMethod.PIN) ||
                response.VerificationMethod.Equals(EFTVerificationMethod.All))
            {
                returnValue = true;
            }
            else if (response.AuthorizationStatus.Equals(AuthorizationStatus.Pending))
            {
                returnValue = true;
            }
            else if (response.ResultCode.Equals(ResultCode.Aborted))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Checks if it is mandatory to print merchant receipt
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>Returns a bool value indicating if it is mandatory to print merchant receipt</returns>
        public static bool CheckIfMandatoryToPrintMerchantReceipt(TransactionResponse response)
        {
            bool returnValue = false;

            // The merchant receipt is only mandatory when the terminal timed out.
            if (response.ResultCode.Equals(ResultCode.Timeout))
            {
                returnValue = true;
            }

            return returnValue;
        }
    }
}
