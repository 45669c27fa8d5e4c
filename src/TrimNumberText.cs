using System;
using UnityEngine.UI;

/// <summary>
/// Shows a number short: whole below a thousand, else with one decimal and K, M or B.
/// </summary>
public class TrimNumberText : Text
{
    public override string text
    {
        get { return base.text; }
        set
        {
            double number = double.Parse(value);
            int unit = 0;
            while (number >= 1000 && unit < 3)
            {
                number /= 1000;
                unit++;
            }
            base.text = unit == 0 ? Math.Floor(number).ToString() : number.ToString("0.#") + " KMB"[unit];
        }
    }
}
