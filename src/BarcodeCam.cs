/*
 * Turns a string into a QR code image on a UI element. SetContent stores the text, and each frame
 * Update encodes it with ZXing into the 256x256 texture made in Start and shows it on the
 * RawImage. SaveImage and SaveUrl pass the texture, or the text of urlText, on to ValteTecManager.
 */
using UnityEngine;
using ZXing;
using ZXing.QrCode;
using UnityEngine.UI;

public class BarcodeCam : MonoBehaviour
{
    public Texture2D encoded;
    public string Lastresult = null;
    public RawImage ima;
    public Text urlText;

	void Start () {
        encoded = new Texture2D(256, 256);
	}	

    private static Color32[] Encode(string textForEncoding, int width, int height )
    {

        var writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions
            {
                Height = height,
                Width = width
            }
        };
        return writer.Write(textForEncoding);
    }

    void Update()
    {
        string res = Lastresult;
        if(res!=null)
        {
            //进行二维码编码
            Color32[] encodePixels = Encode(res, encoded.width, encoded.height);
            // The encoder is given the texture's own width and height, so its pixel array fills
            // the texture, and Apply uploads the change.
            encoded.SetPixels32(encodePixels);
            encoded.Apply(); 
            ima.texture = encoded;
        }
    }

    public void SetContent(string content)
    {
        Lastresult = content;
    }

    public void SaveImage()
    {
        ValteTecManager.Instance.SaveImage(encoded);
    }

    public void SaveUrl()
    {
        ValteTecManager.Instance.PasteText(urlText.text);
    }
    
}
