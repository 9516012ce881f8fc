using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace GrfConverter
{
    /// <summary>
    /// Converts a device's GRF files into CSV files under ConvertedFileRoot.
    /// A GRF file, little-endian: "GRF1", int64 start (Unix seconds, UTC), int32 sample interval (ms),
    /// int32 channel count N, then records of N int32 values (microvolts) to the end of the file.
    /// </summary>
    public class GrfConverterAgent
    {
        const int HeaderSize = 20;

        public GrfConverterAgent(string convertedFileRoot)
        {
            ConvertedFileRoot = convertedFileRoot;
        }

        public string ConvertedFileRoot { get; }
        /// <summary>
        /// Raised with the step and its message at a conversion's start, result and failure.
        /// </summary>
        public event Action<string, string> ConvertProcess;

        /// <summary>
        /// Writes ConvertedFileRoot/name.csv from the GRF file and returns the result or why it failed.
        /// </summary>
        public string Convert(string grfFile)
        {
            ConvertProcess?.Invoke("轉換開始", grfFile);
            try
            {
                var data = File.ReadAllBytes(grfFile);
                if (data.Length < HeaderSize || Encoding.ASCII.GetString(data, 0, 4) != "GRF1")
                    throw new InvalidDataException("不是 GRF 檔案");
                var start = DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToInt64(data, 4)).UtcDateTime;
                int interval = BitConverter.ToInt32(data, 12);
                int channels = BitConverter.ToInt32(data, 16);
                if (interval <= 0 || channels <= 0)
                    throw new InvalidDataException("取樣間隔與頻道數須大於 0");
                long recordSize = 4L * channels;
                if ((data.Length - HeaderSize) % recordSize != 0)
                    throw new InvalidDataException("資料不是完整的紀錄");

                var csv = new StringBuilder("Time");
                for (int c = 1; c <= channels; c++) csv.Append(",CH").Append(c);
                csv.Append("\r\n");
                long records = (data.Length - HeaderSize) / recordSize;
                for (long r = 0; r < records; r++)
                {
                    csv.Append(start.AddMilliseconds(r * interval).ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                    for (int c = 0; c < channels; c++)
                        csv.Append(',').Append(BitConverter.ToInt32(data, (int)(HeaderSize + r * recordSize + 4 * c)));
                    csv.Append("\r\n");
                }
                Directory.CreateDirectory(ConvertedFileRoot);
                var csvFile = Path.Combine(ConvertedFileRoot, Path.GetFileNameWithoutExtension(grfFile) + ".csv");
                File.WriteAllText(csvFile, csv.ToString());
                var result = string.Format("{0} 共 {1} 筆紀錄", csvFile, records);
                ConvertProcess?.Invoke("轉換完成", result);
                return result;
            }
            catch (Exception ex)
            {
                var failure = string.Format("{0} 轉換失敗: {1}", Path.GetFileName(grfFile), ex.Message);
                ConvertProcess?.Invoke("轉換失敗", failure);
                return failure;
            }
        }
    }
}
