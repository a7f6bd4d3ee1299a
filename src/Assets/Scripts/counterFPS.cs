/*
 * While Main.bSettingDebug is true, shows an on-screen readout once a second with the camera's
 * pixel size, the scene name and the average frame rate over the last interval. The GUIText is
 * created on the first report, hidden from the hierarchy and not saved. It is destroyed when the
 * component is disabled.
 */
using UnityEngine;

[ExecuteInEditMode]
// Simple FPS counter.
// It calculates FPS every UpdateInterval seconds
// and displayes last measured result.
public class counterFPS : MonoBehaviour
{
    const float UpdateInterval = 1.0f;

    private GUIText _gui;
    /// <summary>
    /// Real time of the last report; the frames counted since then are divided by the elapsed time.
    /// </summary>
    private double _lastInterval;
    private float _frames = 0;
    public Font font;

    void Start()
    {
        _lastInterval = Time.realtimeSinceStartup;
        _frames = 0;
    }

    void OnDisable()
    {
        if (_gui)
            DestroyImmediate(_gui.gameObject);
    }

    void Update()
    {
        // While the setting is off, neither the frame count nor the interval start advances. The
        // first report after switching on therefore averages over all the time since the previous
        // report.
        if (!Main.bSettingDebug) return;
        _frames++;
        float time = Time.realtimeSinceStartup;

        //Measure average framerate
        if (time > _lastInterval + UpdateInterval)
        {
            //Create UI
            if (!_gui)
            {
                GameObject go = new GameObject("FPS Display", typeof(GUIText)) { hideFlags = HideFlags.HideAndDontSave };
                go.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
                _gui = go.guiText;
                // Offsets the text to sit 5 pixels in, near the top-left of the screen.
                _gui.pixelOffset = new Vector2(5, Screen.height - 5);
                _gui.font = font;
            }
            //Generate FPS string
            float fps = (float) (_frames / (time - _lastInterval));
            // Height is printed before width, matching the HxW label.
            _gui.text = "HxW - " + GetComponent<Camera>().pixelHeight + "x" + GetComponent<Camera>().pixelWidth + "\n" + "Scene - " + Application.loadedLevelName + "\n" + fps.ToString("f2") + " fps";

            _frames = 0;
            _lastInterval = time;
        }
    }
}
