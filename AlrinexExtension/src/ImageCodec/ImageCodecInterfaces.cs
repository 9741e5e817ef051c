/*
 * Contract for image codec plugins: a filter exposes indexed encoder and decoder descriptions,
 * each naming a file format and handing out the object that does the work. ImageCodec walks
 * GetDecoder from 0 to DecoderCount − 1, skips null results, matches FileFormat.Extension against
 * a path and calls IImageDecoder.Decode with that path.
 */
using System.Drawing;

namespace Alrinex.Extension
{
    /// <summary>
    /// 画像コーデックのプラグイン。エンコーダとデコーダを提供します。
    /// </summary>
    public interface IImageCodecFilter
    {
        string Description { get; }
        void About();
        int EncoderCount { get; }
        ImageEncoderInfo GetEncoder(int index);
        int DecoderCount { get; }
        ImageDecoderInfo GetDecoder(int index);
    }

    /// <summary>
    /// 画像ファイル形式（説明と拡張子）
    /// </summary>
    public interface ImageFileFormat
    {
        string Description { get; }
        string Extension { get; }
    }

    public interface ImageDecoderInfo
    {
        ImageFileFormat FileFormat { get; }
        IImageDecoder GetDecoder();
    }

    public interface IImageDecoder
    {
        Bitmap Decode(string path);
    }

    public interface ImageEncoderInfo
    {
        ImageFileFormat FileFormat { get; }
        IImageEncoder GetEncoder();
    }

    public interface IImageEncoder
    {
        void Encode(Bitmap image, string path);
    }
}
