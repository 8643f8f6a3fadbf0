// Stand-in for TextMeshPro's text and input field, not the package: each holds its text and draws
// nothing.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }

    public class TMP_InputField : Component
    {
        public string text;
    }
}
