/*
 * Stamina slider: MaxStamina sets range and full colour; SetStamina tints the fill by the filled
 * fraction, so 50 of 200 evaluates the gradient at 0.25.
 */
using UnityEngine;
using UnityEngine.UI;

public class staminabar : MonoBehaviour
{
    public Slider slider;
    public Gradient gradient;
    public Image fill;
    public void MaxStamina(int stamina)
    {
        slider.maxValue = stamina;
        slider.value = stamina;

        fill.color = gradient.Evaluate(1f);
    }
    public void SetStamina(int stamina)
    {
        slider.value = stamina;

        fill.color = gradient.Evaluate(slider.normalizedValue);
    }

    
}
