using System.Text;

namespace ERP_Service.Helpers
{
    /// <summary>
    /// Numeric values are the codes the printer receives, so keep them at 0, 1 and 2.
    /// </summary>
    public enum PosAlign { Left = 0, Center = 1, Right = 2 }
    /// <summary>
    /// Error correction levels for QR codes; the values are the byte codes sent to the printer, not
    /// ordinal positions.
    /// </summary>
    public enum QREcc { L = 48, M = 49, Q = 50, H = 51 }

    /// <summary>
    /// Builds an ESC/POS ticket: text lines (left, center, right or in columns), separators and a
    /// QR code. ToString gives the ticket as plain text, GetBytes as the printer's commands.
    /// Text goes out padded to Width characters, so both forms line up the same.
    /// </summary>
    public class PosTicketBuilder
    {
        private static readonly Encoding TextEncoding = Encoding.Latin1; // ESC t 16 (WPC1252)
        private readonly List<byte> _bytes = new() { 0x1B, 0x40, 0x1B, 0x74, 16 };
        private readonly StringBuilder _text = new();

        /// <summary>Characters per line: 48 on 80 mm paper, 32 on 58 mm.</summary>
        public int Width { get; }
        public string QrData { get; private set; }

        public PosTicketBuilder(int width = 48)
        {
            Width = width;
        }

        /// <summary>Text longer than the line is wrapped.</summary>
        public PosTicketBuilder Line(string text = "", PosAlign align = PosAlign.Left, bool bold = false)
        {
            text ??= "";
            do
            {
                var part = text.Length > Width ? text[..Width] : text;
                text = text[part.Length..];
                Columns(bold, (part, Width, (CellAlign)align));
            } while (text.Length > 0);
            return this;
        }

        /// <summary>Label on the left, value on the right, as for totals.</summary>
        public PosTicketBuilder LeftRight(string left, string right, bool bold = false)
        {
            right ??= "";
            return Columns(bold, (left, Width - right.Length - 1, CellAlign.Left), (right, right.Length + 1, CellAlign.Right));
        }

        public PosTicketBuilder Columns(params (string Text, int Width, CellAlign Align)[] cells) => Columns(false, cells);

        /// <summary>Each cell is cut or padded to its width.</summary>
        public PosTicketBuilder Columns(bool bold, params (string Text, int Width, CellAlign Align)[] cells)
        {
            var line = string.Concat(cells.Select(c => Pad(c.Text, c.Width, c.Align))).TrimEnd();
            _text.AppendLine(line);
            if (bold) _bytes.AddRange(new byte[] { 0x1B, 0x45, 1 });
            _bytes.AddRange(TextEncoding.GetBytes(line + "\n"));
            if (bold) _bytes.AddRange(new byte[] { 0x1B, 0x45, 0 });
            return this;
        }

        public PosTicketBuilder Separator(char c = '-') => Line(new string(c, Width));

        /// <summary>Centered QR code (model 2) of the payload; size is the module size, 1 to 16.</summary>
        public PosTicketBuilder QR(string data, QREcc ecc = QREcc.M, byte size = 6)
        {
            if (string.IsNullOrEmpty(data)) return this;
            QrData = data;
            var payload = TextEncoding.GetBytes(data);
            int length = payload.Length + 3;
            _text.AppendLine($"[QR {data}]");
            _bytes.AddRange(new byte[] { 0x1B, 0x61, (byte)PosAlign.Center });
            _bytes.AddRange(new byte[] { 0x1D, 0x28, 0x6B, 4, 0, 0x31, 0x41, 0x32, 0 });
            _bytes.AddRange(new byte[] { 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x43, size });
            _bytes.AddRange(new byte[] { 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x45, (byte)ecc });
            _bytes.AddRange(new byte[] { 0x1D, 0x28, 0x6B, (byte)(length % 256), (byte)(length / 256), 0x31, 0x50, 0x30 });
            _bytes.AddRange(payload);
            _bytes.AddRange(new byte[] { 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x51, 0x30, 0x0A });
            _bytes.AddRange(new byte[] { 0x1B, 0x61, (byte)PosAlign.Left });
            return this;
        }

        /// <summary>The printer's commands: the lines, a feed and a partial cut.</summary>
        public byte[] GetBytes() => _bytes.Concat(new byte[] { 0x1B, 0x64, 4, 0x1D, 0x56, 0x42, 0 }).ToArray();

        public override string ToString() => _text.ToString();

        private static string Pad(string text, int width, CellAlign align)
        {
            text ??= "";
            if (width <= 0) return "";
            if (text.Length >= width) return text[..width];
            return align switch
            {
                CellAlign.Right => text.PadLeft(width),
                CellAlign.Center => text.PadLeft((width + text.Length) / 2).PadRight(width),
                _ => text.PadRight(width)
            };
        }
    }
}
