// Stand-in for SQL Server, which can't be had here. A small TDS 7.4 server on a loopback port for
// the client's System.Data.SqlClient; it hands every call on to PostgreSQL:
//  - the RPC of a stored procedure calls the PostgreSQL function of that name with the parameters
//    by name; OUTPUT parameters are read from the function's OUT columns of the same name;
//  - sp_executesql runs its SQL text as it is, with its parameters;
//  - a table-valued parameter (a DataTable) goes as JSON rows, each an array of the values in the
//    order of the DataTable's columns: SqlClient sends no column names.
// Usage: SqlServerStandIn <port> <Npgsql connection string>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.Json;
using Npgsql;
using NpgsqlTypes;

var fuente = NpgsqlDataSource.Create(args[1]);
var escucha = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
escucha.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0]);
while (true)
{
    var cliente = escucha.AcceptTcpClient();
    new Thread(() => new Sesion(cliente, fuente).Atiende()) { IsBackground = true }.Start();
}

/// <summary>One parameter of an RPC: its name, whether it is OUTPUT, its type and value.</summary>
record Parametro(string Nombre, bool Salida, NpgsqlDbType Tipo, object Valor);

/// <summary>What a TYPE_INFO says of a value: the TDS type, its length, scale and, for a TVP, columns.</summary>
class TipoInfo
{
    public byte Tipo;
    public int Largo;
    public byte Escala;
    public List<(string Nombre, TipoInfo Tipo)> Columnas;
}

class Sesion
{
    readonly TcpClient cliente;
    readonly NetworkStream red;
    readonly NpgsqlDataSource fuente;
    byte[] datos;
    int pos;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public Sesion(TcpClient cliente, NpgsqlDataSource fuente)
    {
        this.cliente = cliente;
        this.fuente = fuente;
        red = cliente.GetStream();
    }

    public void Atiende()
    {
        try
        {
            while (true)
            {
                byte tipo = LeeMensaje();
                var r = new MemoryStream();
                try
                {
                    switch (tipo)
                    {
                        case 0x12: Prelogin(r); break;
                        case 0x10: Login(r); break;
                        case 0x03: Rpc(r); break;
                        case 0x01:
                            SaltaEncabezados();
                            // A batch's text goes to PostgreSQL untranslated, so T-SQL that
                            // PostgreSQL does not understand comes back as an error instead of
                            // running as it would on SQL Server.
                            Ejecuta(r, Encoding.Unicode.GetString(datos, pos, datos.Length - pos), new List<Parametro>(), 0xFD);
                            break;
                        // Any other message type, such as a transaction-manager request, is not
                        // acted on and gets a bare DONE; only an attention is acknowledged, with
                        // status 0x20.
                        default: Done(r, 0xFD, tipo == 0x06 ? 0x20 : 0, 0); break;
                    }
                }
                catch (Exception ex) when (ex is not IOException)
                {
                    // A request this stand-in can't read is answered as SQL Server answers an error.
                    r = new MemoryStream();
                    Error(r, ex.Message);
                    Done(r, 0xFD, 0x02, 0);
                }
                Envia(r.ToArray());
            }
        }
        catch (Exception ex) when (ex is IOException || ex is EndOfStreamException || ex is SocketException) { }
        finally { cliente.Close(); }
    }

    // ---- packets ----

    byte LeeMensaje()
    {
        var mensaje = new MemoryStream();
        byte tipo;
        var cabecera = new byte[8];
        while (true)
        {
            red.ReadExactly(cabecera);
            tipo = cabecera[0];
            int largo = (cabecera[2] << 8) | cabecera[3];
            var cuerpo = new byte[largo - 8];
            red.ReadExactly(cuerpo);
            mensaje.Write(cuerpo);
            if ((cabecera[1] & 0x01) != 0) break;
        }
        datos = mensaje.ToArray();
        pos = 0;
        return tipo;
    }

    void Envia(byte[] respuesta)
    {
        // Packets are always cut at 4096 bytes; the packet size the client asks for at login is
        // never read or confirmed, unlike SQL Server.
        const int maximo = 4096 - 8;
        int enviado = 0;
        byte paquete = 1;
        do
        {
            int n = Math.Min(maximo, respuesta.Length - enviado);
            bool ultimo = enviado + n == respuesta.Length;
            var cabecera = new byte[] { 0x04, (byte)(ultimo ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, paquete++, 0 };
            red.Write(cabecera);
            red.Write(respuesta, enviado, n);
            enviado += n;
        } while (enviado < respuesta.Length);
    }

    // ---- reading the request ----

    byte Byte() => datos[pos++];
    ushort UShort() { var v = BitConverter.ToUInt16(datos, pos); pos += 2; return v; }
    int Int() { var v = BitConverter.ToInt32(datos, pos); pos += 4; return v; }
    ulong ULong() { var v = BitConverter.ToUInt64(datos, pos); pos += 8; return v; }
    byte[] Bytes(int n) { var v = datos.AsSpan(pos, n).ToArray(); pos += n; return v; }
    string BVarchar() { int n = Byte(); return Encoding.Unicode.GetString(Bytes(n * 2)); }

    void SaltaEncabezados()
    {
        int total = BitConverter.ToInt32(datos, pos);
        pos += total;
    }

    TipoInfo LeeTipo()
    {
        var t = new TipoInfo { Tipo = Byte() };
        switch (t.Tipo)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: t.Largo = Byte(); break;
            case 0x6A: case 0x6C: t.Largo = Byte(); Byte(); t.Escala = Byte(); break;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: t.Largo = UShort(); pos += 5; break;
            case 0xA5: case 0xAD: t.Largo = UShort(); break;
            case 0xF3:
                BVarchar(); BVarchar(); BVarchar();
                int columnas = UShort();
                t.Columnas = new List<(string, TipoInfo)>();
                if (columnas == 0xFFFF) columnas = 0;
                for (int i = 0; i < columnas; i++)
                {
                    pos += 6;
                    var tipo = LeeTipo();
                    t.Columnas.Add((BVarchar(), tipo));
                }
                while (datos[pos] != 0)
                    pos += Byte() == 0x10 ? UShort() * 3 : UShort() * 2;
                pos++;
                break;
            // A parameter of any other type makes the whole request fail with this message, where
            // SQL Server would accept it.
            default: throw new NotSupportedException("TDS type 0x" + t.Tipo.ToString("X2"));
        }
        return t;
    }

    byte[] Plp()
    {
        if (ULong() == ulong.MaxValue) return null;
        var m = new MemoryStream();
        for (int n = Int(); n != 0; n = Int()) m.Write(Bytes(n));
        return m.ToArray();
    }

    object LeeValor(TipoInfo t)
    {
        switch (t.Tipo)
        {
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                byte[] b;
                if (t.Largo == 0xFFFF) b = Plp();
                else { int n = UShort(); b = n == 0xFFFF ? null : Bytes(n); }
                if (b == null) return DBNull.Value;
                if (t.Tipo == 0xA5 || t.Tipo == 0xAD) return b;
                return t.Tipo == 0xE7 || t.Tipo == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            case 0xF3:
                var filas = new List<object[]>();
                while (Byte() == 0x01)
                    filas.Add(t.Columnas.Select(c => LeeValor(c.Tipo) is var v && v == DBNull.Value ? null : v).ToArray());
                return JsonSerializer.Serialize(filas);
        }
        int largo = Byte();
        if (largo == 0) return DBNull.Value;
        switch (t.Tipo)
        {
            case 0x26: return largo switch { 1 => (int)Byte(), 2 => (int)(short)UShort(), 4 => Int(), _ => (long)ULong() };
            case 0x68: return Byte() != 0;
            case 0x6D: { var v = largo == 4 ? BitConverter.ToSingle(datos, pos) : BitConverter.ToDouble(datos, pos); pos += largo; return v; }
            case 0x6A: case 0x6C:
                {
                    bool positivo = Byte() == 1;
                    var entero = new BigInteger(Bytes(largo - 1), isUnsigned: true);
                    var v = (decimal)entero / (decimal)BigInteger.Pow(10, t.Escala);
                    return positivo ? v : -v;
                }
            case 0x6F:
                {
                    int dias = Int();
                    uint tics = (uint)Int();
                    return new DateTime(1900, 1, 1).AddDays(dias).AddMilliseconds(tics * 10 / 3.0);
                }
            default: return new Guid(Bytes(largo));
        }
    }

    static NpgsqlDbType TipoPg(TipoInfo t) => t.Tipo switch
    {
        0x26 => t.Largo == 8 ? NpgsqlDbType.Bigint : NpgsqlDbType.Integer,
        0x68 => NpgsqlDbType.Boolean,
        0x6D => NpgsqlDbType.Double,
        0x6A or 0x6C => NpgsqlDbType.Numeric,
        0x6F => NpgsqlDbType.Timestamp,
        0xA5 or 0xAD => NpgsqlDbType.Bytea,
        0xF3 => NpgsqlDbType.Json,
        0x24 => NpgsqlDbType.Uuid,
        _ => NpgsqlDbType.Text,
    };

    // ---- requests ----

    void Prelogin(MemoryStream r)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
        byte[] opciones = { 0x00, 0x01, 0x02, 0x03, 0x04 };
        byte[][] valores = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int offset = opciones.Length * 5 + 1;
        for (int i = 0; i < opciones.Length; i++)
        {
            r.WriteByte(opciones[i]);
            r.WriteByte((byte)(offset >> 8)); r.WriteByte((byte)offset);
            r.WriteByte(0); r.WriteByte((byte)valores[i].Length);
            offset += valores[i].Length;
        }
        r.WriteByte(0xFF);
        foreach (var v in valores) r.Write(v);
    }

    /// <summary>
    /// The LOGIN7 body is never read: any user, password and database are accepted, and the same
    /// environment changes and LOGINACK go back every time, whereas SQL Server checks the login.
    /// </summary>
    void Login(MemoryStream r)
    {
        var env = new MemoryStream();
        env.WriteByte(1); BVarchar(env, "ELECCIONES2021"); BVarchar(env, "master");
        Token(r, 0xE3, env.ToArray());
        env = new MemoryStream();
        env.WriteByte(7); env.WriteByte((byte)Collation.Length); env.Write(Collation); env.WriteByte(0);
        Token(r, 0xE3, env.ToArray());
        var ack = new MemoryStream();
        ack.WriteByte(1);
        ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        BVarchar(ack, "Microsoft SQL Server");
        ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        Token(r, 0xAD, ack.ToArray());
        Done(r, 0xFD, 0, 0);
    }

    void Rpc(MemoryStream r)
    {
        SaltaEncabezados();
        int largo = UShort();
        string procedimiento = largo == 0xFFFF ? "#" + UShort() : Encoding.Unicode.GetString(Bytes(largo * 2));
        UShort();
        var parametros = new List<Parametro>();
        while (pos < datos.Length && datos[pos] != 0xFF && datos[pos] != 0x80)
        {
            string nombre = BVarchar();
            bool salida = (Byte() & 0x01) != 0;
            var tipo = LeeTipo();
            parametros.Add(new Parametro(nombre, salida, TipoPg(tipo), LeeValor(tipo)));
        }
        if (procedimiento == "#10" || procedimiento.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            // sp_executesql: the statement, the declarations, then the values.
            Ejecuta(r, (string)parametros[0].Valor, parametros.Skip(2).ToList(), 0xFF);
        }
        else
        {
            // Only the last part of the name is kept, so schema and database prefixes are dropped;
            // a system procedure sent by a number other than 10, such as sp_prepexec, fails as an
            // invalid name.
            string nombre = procedimiento.Split('.').Last().Trim('[', ']');
            if (!nombre.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                Error(r, "Nombre de procedimiento no válido: " + procedimiento);
                Done(r, 0xFE, 0x02, 0);
                return;
            }
            var entradas = parametros.Where(p => !p.Salida).Select(p => Limpio(p.Nombre) + " => @" + Limpio(p.Nombre));
            Ejecuta(r, "SELECT * FROM " + nombre + "(" + string.Join(", ", entradas) + ")", parametros, 0xFF);
        }
    }

    static string Limpio(string nombre)
    {
        nombre = nombre.TrimStart('@');
        if (!nombre.All(c => char.IsLetterOrDigit(c) || c == '_'))
            throw new ArgumentException("Nombre de parámetro no válido: " + nombre);
        return nombre;
    }

    /// <summary>
    /// Runs the SQL on PostgreSQL and writes its result sets; with OUTPUT parameters the first row
    /// gives their values instead. done is 0xFF for an RPC (closed by DONEPROC), 0xFD for a batch.
    /// </summary>
    void Ejecuta(MemoryStream r, string sql, List<Parametro> parametros, byte done)
    {
        var salidas = parametros.Where(p => p.Salida).ToList();
        var respuesta = new MemoryStream();
        long filasAfectadas = 0;
        try
        {
            // Each call opens its own PostgreSQL connection, so temporary tables, SET options or
            // an open transaction don't carry over between calls as they would on one SQL Server
            // connection.
            using var conexion = fuente.OpenConnection();
            using var comando = new NpgsqlCommand(sql, conexion);
            foreach (var p in parametros.Where(p => !p.Salida))
                comando.Parameters.Add(new NpgsqlParameter(Limpio(p.Nombre), p.Tipo) { Value = p.Valor });
            using var lector = comando.ExecuteReader();
            do
            {
                var columnas = Enumerable.Range(0, lector.FieldCount).Where(i => lector.GetDataTypeName(i) != "void").ToList();
                var filas = new List<object[]>();
                while (lector.Read())
                    filas.Add(columnas.Select(i => lector.GetValue(i) is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : lector.GetValue(i)).ToArray());
                if (salidas.Count > 0)
                {
                    // The return status is always 0, not a RETURN value. The row that supplies the
                    // OUTPUT values is not sent as a result set, and each output is typed by its
                    // .NET value, int when null, not by its declared type.
                    Token(respuesta, 0x79, BitConverter.GetBytes(0));
                    for (int s = 0; s < salidas.Count; s++)
                    {
                        int i = columnas.FindIndex(c => string.Equals(lector.GetName(c), Limpio(salidas[s].Nombre), StringComparison.OrdinalIgnoreCase));
                        object valor = i >= 0 && filas.Count > 0 ? filas[0][i] : DBNull.Value;
                        var v = new MemoryStream();
                        v.Write(BitConverter.GetBytes((ushort)parametros.IndexOf(salidas[s])));
                        BVarchar(v, salidas[s].Nombre);
                        v.WriteByte(0x01);
                        v.Write(new byte[6]);
                        var tipo = valor is DBNull ? typeof(int) : valor.GetType();
                        EscribeValor(v, tipo, valor, EscribeColumna(v, tipo, new[] { new object[] { valor } }, 0));
                        respuesta.WriteByte(0xAC);
                        respuesta.Write(v.ToArray());
                    }
                    salidas.Clear();
                }
                else if (columnas.Count > 0)
                {
                    EscribeResultado(respuesta, lector, columnas, filas);
                    Done(respuesta, done, 0x11, filas.Count);
                }
                filasAfectadas = Math.Max(lector.RecordsAffected, 0);
            } while (lector.NextResult());
        }
        catch (Exception ex)
        {
            Error(r, ex is PostgresException pg ? pg.MessageText : ex.Message);
            Done(r, done == 0xFF ? (byte)0xFE : (byte)0xFD, 0x02, 0);
            return;
        }
        r.Write(respuesta.ToArray());
        Done(r, done == 0xFF ? (byte)0xFE : (byte)0xFD, 0x10, filasAfectadas);
    }

    // ---- writing the response ----

    static void BVarchar(Stream s, string texto)
    {
        s.WriteByte((byte)texto.Length);
        s.Write(Encoding.Unicode.GetBytes(texto));
    }

    static void Token(Stream s, byte token, byte[] cuerpo)
    {
        s.WriteByte(token);
        if (token != 0x79) s.Write(BitConverter.GetBytes((ushort)cuerpo.Length));
        s.Write(cuerpo);
    }

    static void Done(Stream s, byte token, int estado, long filas)
    {
        s.WriteByte(token);
        s.Write(BitConverter.GetBytes((ushort)estado));
        s.Write(BitConverter.GetBytes((ushort)0xC1));
        s.Write(BitConverter.GetBytes(filas));
    }

    static void Error(Stream s, string mensaje)
    {
        var e = new MemoryStream();
        e.Write(BitConverter.GetBytes(50000));
        e.WriteByte(1);
        e.WriteByte(16);
        e.Write(BitConverter.GetBytes((ushort)mensaje.Length));
        e.Write(Encoding.Unicode.GetBytes(mensaje));
        BVarchar(e, "SqlServerStandIn");
        BVarchar(e, "");
        e.Write(BitConverter.GetBytes(1));
        Token(s, 0xAA, e.ToArray());
    }

    void EscribeResultado(Stream s, NpgsqlDataReader lector, List<int> columnas, List<object[]> filas)
    {
        s.WriteByte(0x81);
        s.Write(BitConverter.GetBytes((ushort)columnas.Count));
        var escalas = new byte[columnas.Count];
        for (int c = 0; c < columnas.Count; c++)
        {
            s.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
            escalas[c] = EscribeColumna(s, Tipo(lector, columnas[c]), filas, c);
            BVarchar(s, lector.GetName(columnas[c]));
        }
        foreach (var fila in filas)
        {
            s.WriteByte(0xD1);
            for (int c = 0; c < columnas.Count; c++)
                EscribeValor(s, Tipo(lector, columnas[c]), fila[c], escalas[c]);
        }
    }

    static Type Tipo(NpgsqlDataReader lector, int i) => lector.GetFieldType(i) == typeof(DateOnly) ? typeof(DateTime) : lector.GetFieldType(i);

    /// <summary>
    /// Writes the TYPE_INFO of column c, of that .NET type, and returns its scale: that of a
    /// decimal column is the largest among its values.
    /// </summary>
    static byte EscribeColumna(Stream s, Type tipo, IList<object[]> filas, int c)
    {
        byte escala = 0;
        // Types follow the .NET value, not a declared SQL type: short widens to int, float to an
        // 8-byte float, decimal to numeric of precision 38, and anything else, Guid included, to
        // nvarchar(max) with the fixed collation. A date column comes back as datetime.
        if (tipo == typeof(int) || tipo == typeof(short)) s.Write(new byte[] { 0x26, 4 });
        else if (tipo == typeof(long)) s.Write(new byte[] { 0x26, 8 });
        else if (tipo == typeof(bool)) s.Write(new byte[] { 0x68, 1 });
        else if (tipo == typeof(double) || tipo == typeof(float)) s.Write(new byte[] { 0x6D, 8 });
        else if (tipo == typeof(DateTime)) s.Write(new byte[] { 0x6F, 8 });
        else if (tipo == typeof(decimal))
        {
            foreach (var f in filas)
                if (f[c] is decimal d) escala = Math.Max(escala, (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF));
            s.Write(new byte[] { 0x6A, 17, 38, escala });
        }
        else if (tipo == typeof(byte[])) s.Write(new byte[] { 0xA5, 0xFF, 0xFF });
        else { s.Write(new byte[] { 0xE7, 0xFF, 0xFF }); s.Write(Collation); }
        return escala;
    }

    static void EscribeValor(Stream s, Type tipo, object valor, byte escala)
    {
        bool nulo = valor == null || valor is DBNull;
        if (tipo == typeof(byte[]) || !(tipo == typeof(int) || tipo == typeof(short) || tipo == typeof(long) || tipo == typeof(bool)
            || tipo == typeof(double) || tipo == typeof(float) || tipo == typeof(DateTime) || tipo == typeof(decimal)))
        {
            if (nulo) { s.Write(BitConverter.GetBytes(ulong.MaxValue)); return; }
            byte[] b = valor as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(valor, CultureInfo.InvariantCulture));
            s.Write(BitConverter.GetBytes((ulong)b.Length));
            if (b.Length > 0) { s.Write(BitConverter.GetBytes(b.Length)); s.Write(b); }
            s.Write(BitConverter.GetBytes(0));
            return;
        }
        if (nulo) { s.WriteByte(0); return; }
        if (tipo == typeof(int) || tipo == typeof(short)) { s.WriteByte(4); s.Write(BitConverter.GetBytes(Convert.ToInt32(valor))); }
        else if (tipo == typeof(long)) { s.WriteByte(8); s.Write(BitConverter.GetBytes((long)valor)); }
        else if (tipo == typeof(bool)) { s.WriteByte(1); s.WriteByte((bool)valor ? (byte)1 : (byte)0); }
        else if (tipo == typeof(double) || tipo == typeof(float)) { s.WriteByte(8); s.Write(BitConverter.GetBytes(Convert.ToDouble(valor))); }
        else if (tipo == typeof(DateTime))
        {
            var t = (DateTime)valor - new DateTime(1900, 1, 1);
            s.WriteByte(8);
            s.Write(BitConverter.GetBytes(t.Days));
            s.Write(BitConverter.GetBytes((uint)Math.Round((t - TimeSpan.FromDays(t.Days)).TotalMilliseconds * 3 / 10)));
        }
        else
        {
            var d = (decimal)valor;
            var entero = BigInteger.Abs(new BigInteger(Math.Round(d * (decimal)Math.Pow(10, escala))));
            var b = new byte[16];
            entero.TryWriteBytes(b, out _, isUnsigned: true);
            s.WriteByte(17);
            s.WriteByte(d < 0 ? (byte)0 : (byte)1);
            s.Write(b);
        }
    }
}
