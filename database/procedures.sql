-- The server procedures as PostgreSQL functions (contracts: procedures.md of the project).
-- The SQL Server stand-in calls each by its name with the parameters by name; result column names
-- are those the client reads.

-- Id filters that arrive as text: NULL, '', '0' and '-1' mean all.
CREATE FUNCTION fnCoincide(p text, valor int) RETURNS boolean LANGUAGE sql IMMUTABLE
AS $$ SELECT p IS NULL OR p IN ('', '0', '-1') OR p = valor::text $$;

-- The candidates a user may see.
CREATE FUNCTION fnVisible(pIdUsuario int, pIdCandidato int) RETURNS boolean LANGUAGE sql STABLE
AS $$ SELECT EXISTS (SELECT 1 FROM UsuarioCandidato u WHERE u.IdUsuario = $1 AND u.IdCandidato = $2) $$;

CREATE VIEW vRegistro AS
SELECT r.IdRegistroMatriz, r.Agrupador, r.IdCandidato, r.IdPeriodo, r.IdEvento, r.Fecha, r.Importe, r.Cancelado,
       r.CargadoINE, r.Ejercido, e.IdConcepto, e.Evento, co.Concepto, c.Candidato, c.IdNivel, c.IdEstado, c.IdDistrito
FROM RegistroMatriz r
JOIN Evento e ON e.IdEvento = r.IdEvento
JOIN Concepto co ON co.IdConcepto = e.IdConcepto
JOIN Candidato c ON c.IdCandidato = r.IdCandidato;

-- A record in the date range, cancelled ones only with pEstatus -1.
CREATE FUNCTION fnEnConsulta(v vRegistro, pIdPeriodo text, pFechaInicial text, pFechaFinal text, pEstatus int)
RETURNS boolean LANGUAGE sql STABLE
AS $$ SELECT fnCoincide($2, v.IdPeriodo) AND v.Fecha BETWEEN $3::date AND $4::date AND ($5 = -1 OR NOT v.Cancelado) $$;

---------------------------------------------------------------- lists for the combos
CREATE FUNCTION spPeriodos() RETURNS TABLE (idperiodo int, "Periodo" text) LANGUAGE sql
AS $$ SELECT IdPeriodo, Periodo FROM Periodo ORDER BY IdPeriodo $$;

CREATE FUNCTION spCargaNivelWeb(pIdUsuario int) RETURNS TABLE ("IdNivel" int, "DescripcionNivel" text) LANGUAGE sql
AS $$ SELECT DISTINCT n.IdNivel, n.DescripcionNivel FROM Nivel n JOIN Candidato c ON c.IdNivel = n.IdNivel
      WHERE fnVisible(pIdUsuario, c.IdCandidato) ORDER BY 1 $$;

CREATE FUNCTION spEstadoCandidatura(pIdUsuario int, pIdCandidatura text) RETURNS TABLE ("IdEstado" int, "Estado" text) LANGUAGE sql
AS $$ SELECT DISTINCT e.IdEstado, e.Estado FROM Estado e JOIN Candidato c ON c.IdEstado = e.IdEstado
      WHERE fnVisible(pIdUsuario, c.IdCandidato) AND fnCoincide(pIdCandidatura, c.IdNivel) ORDER BY 1 $$;

CREATE FUNCTION spDistritoCandidatura(pIdCandidatura text, pIdEstado text, pIdUsuario text)
RETURNS TABLE ("IdDistrito" int, "Distrito" text) LANGUAGE sql
AS $$ SELECT DISTINCT d.IdDistrito, d.Distrito FROM Distrito d JOIN Candidato c ON c.IdDistrito = d.IdDistrito
      JOIN UsuarioCandidato u ON u.IdCandidato = c.IdCandidato AND u.IdUsuario::text = pIdUsuario
      WHERE fnCoincide(pIdCandidatura, c.IdNivel) AND fnCoincide(pIdEstado, c.IdEstado) ORDER BY 1 $$;

CREATE FUNCTION spDistritoCandidato(pIdCandidatura text, pIdEstado text, pIdDistrito text, pIdUsuario int)
RETURNS TABLE ("IdCandidato" int, "Candidato" text) LANGUAGE sql
AS $$ SELECT c.IdCandidato, c.Candidato FROM Candidato c
      WHERE fnVisible(pIdUsuario, c.IdCandidato) AND fnCoincide(pIdCandidatura, c.IdNivel)
        AND fnCoincide(pIdEstado, c.IdEstado) AND fnCoincide(pIdDistrito, c.IdDistrito) ORDER BY 1 $$;

CREATE FUNCTION spCandidatoConcepto(pIdCandidato text) RETURNS TABLE ("IdConcepto" int, "Concepto" text) LANGUAGE sql
AS $$ SELECT co.IdConcepto, co.Concepto FROM Concepto co
      WHERE EXISTS (SELECT 1 FROM vRegistro v WHERE v.IdConcepto = co.IdConcepto AND fnCoincide(pIdCandidato, v.IdCandidato))
      ORDER BY 1 $$;

CREATE FUNCTION spConceptoEvento(pIdConcepto text, pIdCandidato text) RETURNS TABLE ("IdEvento" int, "Evento" text) LANGUAGE sql
AS $$ SELECT e.IdEvento, e.Evento FROM Evento e
      WHERE fnCoincide(pIdConcepto, e.IdConcepto)
        AND EXISTS (SELECT 1 FROM vRegistro v WHERE v.IdEvento = e.IdEvento AND fnCoincide(pIdCandidato, v.IdCandidato))
      ORDER BY 1 $$;

CREATE FUNCTION spEventoDocumeno(pIdEvento text, pIdConcepto text, pIdCandidato text)
RETURNS TABLE ("IdDocumento" int, "Documento" text) LANGUAGE sql
AS $$ SELECT d.IdDocumento, d.Documento FROM Documento d
      WHERE EXISTS (SELECT 1 FROM EventoDocumento ed JOIN Evento e ON e.IdEvento = ed.IdEvento
                    WHERE ed.IdDocumento = d.IdDocumento AND fnCoincide(pIdEvento, e.IdEvento) AND fnCoincide(pIdConcepto, e.IdConcepto)
                      AND EXISTS (SELECT 1 FROM vRegistro v WHERE v.IdEvento = e.IdEvento AND fnCoincide(pIdCandidato, v.IdCandidato)))
      ORDER BY 1 $$;

CREATE FUNCTION spCandidatoCarga() RETURNS TABLE ("IdCandidato" int, "Candidato" text) LANGUAGE sql
AS $$ SELECT IdCandidato, Candidato FROM Candidato ORDER BY 1 $$;

CREATE FUNCTION spCandidatoConceptoDistrito(pIdDistrito text) RETURNS TABLE ("IdConcepto" int, "Concepto" text) LANGUAGE sql
AS $$ SELECT co.IdConcepto, co.Concepto FROM Concepto co
      WHERE EXISTS (SELECT 1 FROM vRegistro v WHERE v.IdConcepto = co.IdConcepto AND fnCoincide(pIdDistrito, v.IdDistrito))
      ORDER BY 1 $$;

CREATE FUNCTION spCandidatoConceptoDistritoPPto(pIdDistrito text) RETURNS TABLE ("IdConcepto" int, "Concepto" text) LANGUAGE sql
AS $$ SELECT co.IdConcepto, co.Concepto FROM Concepto co
      WHERE EXISTS (SELECT 1 FROM Presupuesto p WHERE p.IdConcepto = co.IdConcepto AND fnCoincide(pIdDistrito, p.IdDistrito))
      ORDER BY 1 $$;

CREATE FUNCTION spConceptoEventoDistrito(pIdConcepto text, pIdDistrito text) RETURNS TABLE ("IdEvento" int, "Evento" text) LANGUAGE sql
AS $$ SELECT e.IdEvento, e.Evento FROM Evento e
      WHERE fnCoincide(pIdConcepto, e.IdConcepto)
        AND EXISTS (SELECT 1 FROM vRegistro v WHERE v.IdEvento = e.IdEvento AND fnCoincide(pIdDistrito, v.IdDistrito))
      ORDER BY 1 $$;

---------------------------------------------------------------- users
CREATE FUNCTION spValidaUsuarioWeb(pUsuario text, pPassword text) RETURNS TABLE ("IdUsuario" int, "Usuario" text, "Nombre" text) LANGUAGE sql
AS $$ SELECT IdUsuario, Usuario, Nombre FROM Usuario WHERE Usuario = pUsuario AND Password = pPassword $$;

CREATE FUNCTION spActualizaPassword(pIdUsuario int, pPw text) RETURNS void LANGUAGE sql
AS $$ UPDATE Usuario SET Password = pPw WHERE IdUsuario = pIdUsuario $$;

CREATE FUNCTION spEjecutaCierre(IdUsuario int) RETURNS void LANGUAGE sql
AS $$ UPDATE Usuario SET FechaCierre = now() WHERE Usuario.IdUsuario = $1 $$;

CREATE FUNCTION spCierre(pIdParametro int, OUT pValor int) LANGUAGE sql
AS $$ SELECT Valor FROM Parametro WHERE IdParametro = pIdParametro $$;

---------------------------------------------------------------- evidence download
CREATE TYPE tCarpeta AS ("IdRegistroMatriz" int, "Carpeta" text, "IdCandidato" int, "Fecha" date, "IdEstado" int,
    "IdDistrito" int, "IdConcepto" int, "IdEvento" int, "Evento" text, "Concepto" text, "IdPeriodo" int,
    "Candidato" text, "Importe" numeric, "Cargado INE" text, "Estatus" text);

CREATE FUNCTION fnCarpeta(v vRegistro) RETURNS tCarpeta LANGUAGE sql IMMUTABLE
AS $$ SELECT v.IdRegistroMatriz, v.Agrupador, v.IdCandidato, v.Fecha, v.IdEstado, v.IdDistrito, v.IdConcepto, v.IdEvento,
             v.Evento, v.Concepto, v.IdPeriodo, v.Candidato, v.Importe, CASE WHEN v.CargadoINE THEN 'SI' ELSE 'NO' END,
             CASE WHEN v.Cancelado THEN 'CANCELADO' WHEN v.Ejercido THEN 'EJERCIDO' ELSE 'ACTIVO' END $$;

CREATE FUNCTION spConsultaCarpetasDescarga(pIdPeriodo text, pIdEstado text, pIdNivel text, pIdDistrito text, pIdCandidato text,
    pIdConcepto text, pIdEvento text, pIdDocumento text, pFechaInicial text, pFechaFinal text, pIdUsuarioweb int, pEstatus int)
RETURNS SETOF tCarpeta LANGUAGE sql
AS $$ SELECT (fnCarpeta(v)).* FROM vRegistro v
      WHERE fnVisible(pIdUsuarioweb, v.IdCandidato) AND fnEnConsulta(v, pIdPeriodo, pFechaInicial, pFechaFinal, pEstatus)
        AND fnCoincide(pIdEstado, v.IdEstado) AND fnCoincide(pIdNivel, v.IdNivel) AND fnCoincide(pIdDistrito, v.IdDistrito)
        AND fnCoincide(pIdCandidato, v.IdCandidato) AND fnCoincide(pIdConcepto, v.IdConcepto) AND fnCoincide(pIdEvento, v.IdEvento)
        AND (fnCoincide(pIdDocumento, -1) OR EXISTS (SELECT 1 FROM RegistroArchivos a
             WHERE a.IdRegistroMatriz = v.IdRegistroMatriz AND a.IdDocumento::text = pIdDocumento))
      ORDER BY v.Fecha, v.Agrupador $$;

CREATE FUNCTION spConsultaCarpetasDescargaAgrupador(pAgrupador text, pIdUsuarioweb int) RETURNS SETOF tCarpeta LANGUAGE sql
AS $$ SELECT (fnCarpeta(v)).* FROM vRegistro v
      WHERE v.Agrupador = pAgrupador AND fnVisible(pIdUsuarioweb, v.IdCandidato) ORDER BY v.IdRegistroMatriz $$;

-- pIncluyeBorrados 0: every file, deleted ones too; 1: only those not deleted.
CREATE FUNCTION spIdentificadoresArchivo(pIdRegistroMatriz int, pIncluyeBorrados int) RETURNS TABLE ("IdRegistroUnico" int) LANGUAGE sql
AS $$ SELECT IdRegistroUnico FROM RegistroArchivos
      WHERE IdRegistroMatriz = pIdRegistroMatriz AND (pIncluyeBorrados = 0 OR NOT Borrado) ORDER BY 1 $$;

CREATE FUNCTION spPolizaCargada(pIdRegistroMatriz int) RETURNS void LANGUAGE sql
AS $$ UPDATE RegistroMatriz SET CargadoINE = true WHERE IdRegistroMatriz = pIdRegistroMatriz $$;

-- 1 when the record has a file not deleted of every document type its expense type needs.
CREATE FUNCTION spDocumentosCompletos(pIdRegistromatriz int, OUT pDoc int) LANGUAGE sql
AS $$ SELECT CASE WHEN EXISTS (
          SELECT 1 FROM RegistroMatriz r JOIN EventoDocumento ed ON ed.IdEvento = r.IdEvento AND ed.Obligatorio
          WHERE r.IdRegistroMatriz = pIdRegistromatriz
            AND NOT EXISTS (SELECT 1 FROM RegistroArchivos a WHERE a.IdRegistroMatriz = r.IdRegistroMatriz
                            AND a.IdDocumento = ed.IdDocumento AND NOT a.Borrado)) THEN 0 ELSE 1 END $$;

-- 2: the amount is 0; 0: the budget left for its state, district, concept and expense type is below it; 1: it fits.
CREATE FUNCTION spValidaDisponiblepptal(pIdRegistromatriz int, OUT pDisponible int) LANGUAGE sql
AS $$ SELECT CASE WHEN v.Importe = 0 THEN 2
                  WHEN coalesce((SELECT p.Presupuesto - p.Ejercido FROM Presupuesto p
                                 WHERE p.IdEstado = v.IdEstado AND p.IdDistrito = v.IdDistrito
                                   AND p.IdConcepto = v.IdConcepto AND p.IdEvento = v.IdEvento), 0) < v.Importe THEN 0
                  ELSE 1 END
      FROM vRegistro v WHERE v.IdRegistroMatriz = pIdRegistromatriz $$;

-- Adds the amount to the budget's exercised sum and marks the record exercised, once.
CREATE FUNCTION spEjercePresupuesto(pIdRegistroMatriz int) RETURNS void LANGUAGE sql
AS $$ WITH r AS (UPDATE RegistroMatriz SET Ejercido = true WHERE IdRegistroMatriz = pIdRegistroMatriz AND NOT Ejercido
                 RETURNING IdCandidato, IdEvento, Importe)
      UPDATE Presupuesto p SET Ejercido = p.Ejercido + r.Importe
      FROM r JOIN Candidato c ON c.IdCandidato = r.IdCandidato JOIN Evento e ON e.IdEvento = r.IdEvento
      WHERE p.IdEstado = c.IdEstado AND p.IdDistrito = c.IdDistrito AND p.IdConcepto = e.IdConcepto AND p.IdEvento = r.IdEvento $$;

---------------------------------------------------------------- matrices
-- Per document type: the count of the record's files not deleted, 0 where the type applies but
-- none is there, -1 where it does not apply.
CREATE FUNCTION fnDoc(pIdRegistroMatriz int, pIdDocumento int) RETURNS int LANGUAGE sql STABLE
AS $$ SELECT CASE WHEN NOT EXISTS (SELECT 1 FROM EventoDocumento ed JOIN RegistroMatriz r ON r.IdEvento = ed.IdEvento
                                   WHERE r.IdRegistroMatriz = $1 AND ed.IdDocumento = $2) THEN -1
                  ELSE (SELECT count(*)::int FROM RegistroArchivos a WHERE a.IdRegistroMatriz = $1 AND a.IdDocumento = $2 AND NOT a.Borrado)
             END $$;

CREATE TYPE tDocs AS (
    "Aviso Contr" int,
    "Factura" int,
    "XML" int,
    "Pago" int,
    "Contrato" int,
    "Audio/Video" int,
    "Imagen/Foto" int,
    "Hoja Mem" int,
    "Cred Elec" int,
    "Recibo Int" int,
    "Permiso Coloc" int,
    "Kardex" int,
    "Relación Porm" int,
    "Cotización" int,
    "Expediente" int,
    "Otros" int,
    "REL" int,
    "Estado Cta" int,
    "Acuse" int);

CREATE FUNCTION fnDocs(pIdRegistroMatriz int) RETURNS tDocs LANGUAGE sql STABLE
AS $$ SELECT
    fnDoc($1, 172),
    fnDoc($1, 173),
    fnDoc($1, 174),
    fnDoc($1, 175),
    fnDoc($1, 176),
    fnDoc($1, 177),
    fnDoc($1, 178),
    fnDoc($1, 179),
    fnDoc($1, 180),
    fnDoc($1, 181),
    fnDoc($1, 182),
    fnDoc($1, 183),
    fnDoc($1, 184),
    fnDoc($1, 185),
    fnDoc($1, 186),
    fnDoc($1, 187),
    fnDoc($1, 188),
    fnDoc($1, 189),
    fnDoc($1, 190) $$;

-- The row of the evidence matrix: CONCEPTO, Tipo de Gasto, Agrupador and the document columns.
CREATE VIEW vMatriz AS
SELECT v.Concepto AS "CONCEPTO", v.Evento AS "Tipo de Gasto", v.Agrupador AS "Agrupador", d.*
FROM vRegistro v, LATERAL fnDocs(v.IdRegistroMatriz) d;

CREATE FUNCTION spMatrizDetallada(pIdCandidato int, pIdPeriodo text, pFechaInicial text, pFechaFinal text, pEstatus int, pIdEstado int)
RETURNS SETOF vMatriz LANGUAGE sql
AS $$ SELECT v.Concepto, v.Evento, v.Agrupador, d.* FROM vRegistro v, LATERAL fnDocs(v.IdRegistroMatriz) d
      WHERE v.IdCandidato = pIdCandidato AND fnCoincide(pIdEstado::text, v.IdEstado)
        AND fnEnConsulta(v, pIdPeriodo, pFechaInicial, pFechaFinal, pEstatus)
      ORDER BY v.Concepto, v.Evento, v.Agrupador $$;

CREATE FUNCTION spMatrizResumenDetallada(pIdCandidato int, pIdPeriodo text, pFechaInicial text, pFechaFinal text, pEstatus int)
RETURNS TABLE ("CONCEPTO" text, "Tipo de Gasto" text, "Agrupador" text, "Documento" text, "Archivo" text, "Fecha" date, "Importe" numeric)
LANGUAGE sql
AS $$ SELECT v.Concepto, v.Evento, v.Agrupador, d.Documento, a.NombreArchivo, v.Fecha, v.Importe
      FROM vRegistro v JOIN RegistroArchivos a ON a.IdRegistroMatriz = v.IdRegistroMatriz AND NOT a.Borrado
      JOIN Documento d ON d.IdDocumento = a.IdDocumento
      WHERE v.IdCandidato = pIdCandidato AND fnEnConsulta(v, pIdPeriodo, pFechaInicial, pFechaFinal, pEstatus)
      ORDER BY v.Concepto, v.Evento, v.Agrupador, d.IdDocumento, a.IdRegistroUnico $$;

-- The records of the follow-up screens: pIdCandidato -3 takes every candidate; pSoloPagos '175'
-- keeps the records with a file of that document type, '0' keeps all.
CREATE FUNCTION fnSeguimiento(v vRegistro, pIdCandidato int, pIdPeriodo text, pFechaInicial text, pFechaFinal text,
    pEstatus int, pIdEstado text, pSoloPagos text) RETURNS boolean LANGUAGE sql STABLE
AS $$ SELECT ($2 = -3 OR v.IdCandidato = $2) AND fnCoincide($7, v.IdEstado) AND fnEnConsulta(v, $3, $4, $5, $6)
         AND (fnCoincide($8, -1) OR EXISTS (SELECT 1 FROM RegistroArchivos a WHERE a.IdRegistroMatriz = v.IdRegistroMatriz
                                            AND a.IdDocumento::text = $8 AND NOT a.Borrado)) $$;

-- Its row: Estado, Candidato, then the matrix columns.
CREATE VIEW vSeguimiento AS
SELECT e.Estado AS "Estado", v.Candidato AS "Candidato", v.Concepto AS "CONCEPTO", v.Evento AS "Tipo de Gasto",
       v.Agrupador AS "Agrupador", d.*
FROM vRegistro v JOIN Estado e ON e.IdEstado = v.IdEstado, LATERAL fnDocs(v.IdRegistroMatriz) d;

CREATE FUNCTION spMatrizResumenDetalladaSeguimiento(pIdCandidato int, pIdPeriodo text, pFechaInicial text, pFechaFinal text,
    pEstatus int, pIdEstado text, pSoloPagos text) RETURNS SETOF vSeguimiento LANGUAGE sql
AS $$ SELECT e.Estado, v.Candidato, v.Concepto, v.Evento, v.Agrupador, d.*
      FROM vRegistro v JOIN Estado e ON e.IdEstado = v.IdEstado, LATERAL fnDocs(v.IdRegistroMatriz) d
      WHERE fnSeguimiento(v, pIdCandidato, pIdPeriodo, pFechaInicial, pFechaFinal, pEstatus, pIdEstado, pSoloPagos)
      ORDER BY e.Estado, v.Candidato, v.Concepto, v.Evento, v.Agrupador $$;

CREATE TYPE tResumen AS ("Estado" text, "Distrito" text, "Candidato" text, "Agrupadores" int,
    "Aviso Contr" int,
    "Factura" int,
    "XML" int,
    "Pago" int,
    "Contrato" int,
    "Audio/Video" int,
    "Imagen/Foto" int,
    "Hoja Mem" int,
    "Cred Elec" int,
    "Recibo Int" int,
    "Permiso Coloc" int,
    "Kardex" int,
    "Relación Porm" int,
    "Cotización" int,
    "Expediente" int,
    "Otros" int,
    "REL" int,
    "Estado Cta" int,
    "Acuse" int);

CREATE FUNCTION spMatrizResumenDetalladoResumen(pIdCandidato int, pIdPeriodo text, pFechaInicial text, pFechaFinal text,
    pEstatus int, pIdEstado text, pSoloPagos text) RETURNS SETOF tResumen LANGUAGE sql
AS $$ SELECT e.Estado, di.Distrito, v.Candidato, count(*)::int,
    CASE WHEN max(d."Aviso Contr") = -1 THEN -1 ELSE sum(greatest(d."Aviso Contr", 0))::int END,
    CASE WHEN max(d."Factura") = -1 THEN -1 ELSE sum(greatest(d."Factura", 0))::int END,
    CASE WHEN max(d."XML") = -1 THEN -1 ELSE sum(greatest(d."XML", 0))::int END,
    CASE WHEN max(d."Pago") = -1 THEN -1 ELSE sum(greatest(d."Pago", 0))::int END,
    CASE WHEN max(d."Contrato") = -1 THEN -1 ELSE sum(greatest(d."Contrato", 0))::int END,
    CASE WHEN max(d."Audio/Video") = -1 THEN -1 ELSE sum(greatest(d."Audio/Video", 0))::int END,
    CASE WHEN max(d."Imagen/Foto") = -1 THEN -1 ELSE sum(greatest(d."Imagen/Foto", 0))::int END,
    CASE WHEN max(d."Hoja Mem") = -1 THEN -1 ELSE sum(greatest(d."Hoja Mem", 0))::int END,
    CASE WHEN max(d."Cred Elec") = -1 THEN -1 ELSE sum(greatest(d."Cred Elec", 0))::int END,
    CASE WHEN max(d."Recibo Int") = -1 THEN -1 ELSE sum(greatest(d."Recibo Int", 0))::int END,
    CASE WHEN max(d."Permiso Coloc") = -1 THEN -1 ELSE sum(greatest(d."Permiso Coloc", 0))::int END,
    CASE WHEN max(d."Kardex") = -1 THEN -1 ELSE sum(greatest(d."Kardex", 0))::int END,
    CASE WHEN max(d."Relación Porm") = -1 THEN -1 ELSE sum(greatest(d."Relación Porm", 0))::int END,
    CASE WHEN max(d."Cotización") = -1 THEN -1 ELSE sum(greatest(d."Cotización", 0))::int END,
    CASE WHEN max(d."Expediente") = -1 THEN -1 ELSE sum(greatest(d."Expediente", 0))::int END,
    CASE WHEN max(d."Otros") = -1 THEN -1 ELSE sum(greatest(d."Otros", 0))::int END,
    CASE WHEN max(d."REL") = -1 THEN -1 ELSE sum(greatest(d."REL", 0))::int END,
    CASE WHEN max(d."Estado Cta") = -1 THEN -1 ELSE sum(greatest(d."Estado Cta", 0))::int END,
    CASE WHEN max(d."Acuse") = -1 THEN -1 ELSE sum(greatest(d."Acuse", 0))::int END
      FROM vRegistro v JOIN Estado e ON e.IdEstado = v.IdEstado JOIN Distrito di ON di.IdDistrito = v.IdDistrito,
           LATERAL fnDocs(v.IdRegistroMatriz) d
      WHERE fnSeguimiento(v, pIdCandidato, pIdPeriodo, pFechaInicial, pFechaFinal, pEstatus, pIdEstado, pSoloPagos)
      GROUP BY e.Estado, di.Distrito, v.Candidato ORDER BY 1, 2, 3 $$;

CREATE FUNCTION spCorreosAvisos(pIdCandidato int) RETURNS TABLE ("Capturista" text, "Supervisor" text) LANGUAGE sql
AS $$ SELECT Capturista, Supervisor FROM CorreoAviso WHERE IdCandidato = pIdCandidato $$;

---------------------------------------------------------------- budget and ceiling loads
-- A DataTable parameter arrives as JSON rows, each an array of its values in column order:
-- IdEstado, IdDistrito, IdConcepto, IdEvento, Importe; IdEstado, IdDistrito, Techo; RFC, Nombre, Estatus.
CREATE FUNCTION SPInsertaCargaPresupesto(TableCargaPresupuesto json) RETURNS void LANGUAGE sql
AS $$ INSERT INTO CargaPresupuesto (IdEstado, IdDistrito, IdConcepto, IdEvento, Importe)
      SELECT (f->>0)::int, (f->>1)::int, (f->>2)::int, (f->>3)::int, (f->>4)::numeric FROM json_array_elements($1) f $$;

CREATE FUNCTION spValidaPresupuesto() RETURNS void LANGUAGE sql
AS $$ UPDATE CargaPresupuesto c SET Observaciones = NULLIF(concat_ws('; ',
          CASE WHEN NOT EXISTS (SELECT 1 FROM Estado e WHERE e.IdEstado = c.IdEstado) THEN 'Estado desconocido' END,
          CASE WHEN NOT EXISTS (SELECT 1 FROM Distrito d WHERE d.IdDistrito = c.IdDistrito AND d.IdEstado = c.IdEstado) THEN 'Distrito desconocido' END,
          CASE WHEN NOT EXISTS (SELECT 1 FROM Concepto co WHERE co.IdConcepto = c.IdConcepto) THEN 'Concepto desconocido' END,
          CASE WHEN NOT EXISTS (SELECT 1 FROM Evento e WHERE e.IdEvento = c.IdEvento AND e.IdConcepto = c.IdConcepto) THEN 'Tipo de gasto desconocido' END,
          CASE WHEN coalesce(c.Importe, 0) <= 0 THEN 'El importe debe ser mayor a 0' END,
          CASE WHEN (SELECT count(*) FROM CargaPresupuesto o WHERE (o.IdEstado, o.IdDistrito, o.IdConcepto, o.IdEvento)
                     = (c.IdEstado, c.IdDistrito, c.IdConcepto, c.IdEvento)) > 1 THEN 'Registro repetido en la carga' END), '');
      UPDATE CargaPresupuesto SET Valido = Observaciones IS NULL $$;

CREATE FUNCTION spConsultaPresupuesto() RETURNS TABLE ("IdEstado" int, "IdDistrito" int, "IdConcepto" int, "IdEvento" int,
    "Importe" numeric, "Valido" boolean, "Observaciones" text) LANGUAGE sql
AS $$ SELECT IdEstado, IdDistrito, IdConcepto, IdEvento, Importe, Valido, Observaciones FROM CargaPresupuesto ORDER BY Renglon $$;

CREATE FUNCTION spCargaPresupuesto() RETURNS void LANGUAGE sql
AS $$ INSERT INTO Presupuesto (IdEstado, IdDistrito, IdConcepto, IdEvento, Presupuesto)
      SELECT IdEstado, IdDistrito, IdConcepto, IdEvento, Importe FROM CargaPresupuesto WHERE Valido
      ON CONFLICT (IdEstado, IdDistrito, IdConcepto, IdEvento) DO UPDATE SET Presupuesto = EXCLUDED.Presupuesto;
      DELETE FROM CargaPresupuesto $$;

CREATE FUNCTION spConsultaPresupuestoCargado(pIdEstado text, pIdDistrito text, IdConcepto text, pIdevento text)
RETURNS TABLE ("Estado" text, "Distrito" text, "Concepto" text, "Evento" text, "Presupuesto" numeric, "Ejercido" numeric, "Disponible" numeric)
LANGUAGE sql
AS $$ SELECT e.Estado, d.Distrito, co.Concepto, ev.Evento, p.Presupuesto, p.Ejercido, p.Presupuesto - p.Ejercido
      FROM Presupuesto p JOIN Estado e ON e.IdEstado = p.IdEstado JOIN Distrito d ON d.IdDistrito = p.IdDistrito
      JOIN Concepto co ON co.IdConcepto = p.IdConcepto JOIN Evento ev ON ev.IdEvento = p.IdEvento
      WHERE fnCoincide($1, p.IdEstado) AND fnCoincide($2, p.IdDistrito) AND fnCoincide($3, p.IdConcepto) AND fnCoincide($4, p.IdEvento)
      ORDER BY p.IdEstado, p.IdDistrito, p.IdConcepto, p.IdEvento $$;

CREATE FUNCTION SPInsertaCargaPresupestoTecho(TableCargaPresupuestoTecho json) RETURNS void LANGUAGE sql
AS $$ INSERT INTO CargaPresupuestoTecho (IdEstado, IdDistrito, Techo)
      SELECT (f->>0)::int, (f->>1)::int, (f->>2)::numeric FROM json_array_elements($1) f $$;

CREATE FUNCTION spValidaPresupuestoTecho() RETURNS void LANGUAGE sql
AS $$ UPDATE CargaPresupuestoTecho c SET Observaciones = NULLIF(concat_ws('; ',
          CASE WHEN NOT EXISTS (SELECT 1 FROM Estado e WHERE e.IdEstado = c.IdEstado) THEN 'Estado desconocido' END,
          CASE WHEN NOT EXISTS (SELECT 1 FROM Distrito d WHERE d.IdDistrito = c.IdDistrito AND d.IdEstado = c.IdEstado) THEN 'Distrito desconocido' END,
          CASE WHEN coalesce(c.Techo, 0) <= 0 THEN 'El techo debe ser mayor a 0' END,
          CASE WHEN (SELECT count(*) FROM CargaPresupuestoTecho o WHERE (o.IdEstado, o.IdDistrito) = (c.IdEstado, c.IdDistrito)) > 1
               THEN 'Registro repetido en la carga' END), '');
      UPDATE CargaPresupuestoTecho SET Valido = Observaciones IS NULL $$;

CREATE FUNCTION spConsultaPresupuestoTecho() RETURNS TABLE ("IdEstado" int, "IdDistrito" int, "Techo" numeric,
    "Valido" boolean, "Observaciones" text) LANGUAGE sql
AS $$ SELECT IdEstado, IdDistrito, Techo, Valido, Observaciones FROM CargaPresupuestoTecho ORDER BY Renglon $$;

CREATE FUNCTION spCargaPresupuestoTecho() RETURNS void LANGUAGE sql
AS $$ INSERT INTO Techo (IdEstado, IdDistrito, Techo)
      SELECT IdEstado, IdDistrito, Techo FROM CargaPresupuestoTecho WHERE Valido
      ON CONFLICT (IdEstado, IdDistrito) DO UPDATE SET Techo = EXCLUDED.Techo;
      DELETE FROM CargaPresupuestoTecho $$;

CREATE FUNCTION spConsultaPresupuestoCargadoTecho(pIdEstado text, pIdDistrito text)
RETURNS TABLE ("Estado" text, "Distrito" text, "Techo" numeric) LANGUAGE sql
AS $$ SELECT e.Estado, d.Distrito, t.Techo FROM Techo t JOIN Estado e ON e.IdEstado = t.IdEstado JOIN Distrito d ON d.IdDistrito = t.IdDistrito
      WHERE fnCoincide(pIdEstado, t.IdEstado) AND fnCoincide(pIdDistrito, t.IdDistrito) ORDER BY t.IdEstado, t.IdDistrito $$;

---------------------------------------------------------------- other calls
CREATE FUNCTION SPInsertaValidaRFC(TableValidaRFC json) RETURNS void LANGUAGE sql
AS $$ INSERT INTO ValidaRFC (RFC, Nombre, Estatus)
      SELECT f->>0, f->>1, f->>2 FROM json_array_elements($1) f
      ON CONFLICT (RFC) DO UPDATE SET Nombre = EXCLUDED.Nombre, Estatus = EXCLUDED.Estatus $$;

CREATE FUNCTION spAgrupadoresAgenda(pIdEstado text, pIdCandidatura text, pIdCandidato text)
RETURNS TABLE ("Agrupador" text, "Fecha" date, "Candidato" text, "Concepto" text, "Evento" text) LANGUAGE sql
AS $$ SELECT v.Agrupador, v.Fecha, v.Candidato, v.Concepto, v.Evento FROM vRegistro v
      WHERE fnCoincide(pIdEstado, v.IdEstado) AND fnCoincide(pIdCandidatura, v.IdNivel) AND fnCoincide(pIdCandidato, v.IdCandidato)
      ORDER BY v.Fecha, v.Agrupador $$;
