-- Sample data for the start and the tests; loading it again puts the database back as it was.
-- Dates are relative to the day it is loaded, so the screens' default range (today) shows records.
TRUNCATE Periodo, Nivel, Estado, Distrito, Candidato, Usuario, UsuarioCandidato, Concepto, Evento, Documento,
    EventoDocumento, RegistroMatriz, RegistroArchivos, Presupuesto, Techo, CargaPresupuesto, CargaPresupuestoTecho,
    ValidaRFC, CorreoAviso, Parametro RESTART IDENTITY CASCADE;

INSERT INTO Periodo VALUES (1, 'Precampaña 2021'), (2, 'Campaña 2021');
INSERT INTO Nivel VALUES (1, 'Diputación Local'), (2, 'Presidencia Municipal');
INSERT INTO Estado VALUES (1, 'Jalisco'), (2, 'Nuevo León');
INSERT INTO Distrito VALUES (101, 1, 'Distrito 01 Jalisco'), (102, 1, 'Distrito 02 Jalisco'),
    (201, 2, 'Distrito 01 Nuevo León'), (202, 2, 'Distrito 02 Nuevo León');
INSERT INTO Candidato VALUES (1, 'Ana López', 1, 1, 101), (2, 'Bruno Díaz', 2, 1, 102), (3, 'Carla Méndez', 1, 2, 201);
INSERT INTO Usuario VALUES (1, 'capturista1', 'Capturista Jalisco', 'clave1', NULL),
    (2, 'capturista2', 'Capturista Nuevo León', 'clave2', NULL);
INSERT INTO UsuarioCandidato VALUES (1, 1), (1, 2), (2, 3);
INSERT INTO Concepto VALUES (1, 'Propaganda'), (2, 'Eventos Políticos');
INSERT INTO Evento VALUES (11, 1, 'Espectaculares'), (12, 1, 'Volantes'), (21, 2, 'Renta de Salón');
INSERT INTO Documento VALUES (172, 'Aviso Contr'), (173, 'Factura'), (174, 'XML'), (175, 'Pago'), (176, 'Contrato'),
    (177, 'Audio/Video'), (178, 'Imagen/Foto'), (179, 'Hoja Mem'), (180, 'Cred Elec'), (181, 'Recibo Int'),
    (182, 'Permiso Coloc'), (183, 'Kardex'), (184, 'Relación Porm'), (185, 'Cotización'), (186, 'Expediente'),
    (187, 'Otros'), (188, 'REL'), (189, 'Estado Cta'), (190, 'Acuse');
-- Espectaculares: Factura, XML, Pago, Contrato, Imagen/Foto and Permiso Coloc needed.
-- Volantes: Factura, XML, Pago and Imagen/Foto. Renta de Salón: Factura, XML, Pago and Contrato.
-- Aviso Contr, Otros and Acuse may go with any of them.
INSERT INTO EventoDocumento VALUES
    (11, 173, true), (11, 174, true), (11, 175, true), (11, 176, true), (11, 178, true), (11, 182, true),
    (12, 173, true), (12, 174, true), (12, 175, true), (12, 178, true),
    (21, 173, true), (21, 174, true), (21, 175, true), (21, 176, true), (21, 178, false),
    (11, 172, false), (12, 172, false), (21, 172, false), (11, 187, false), (12, 187, false), (21, 187, false),
    (11, 190, false), (12, 190, false), (21, 190, false);

-- 1 complete; 2 its Pago deleted, so incomplete; 3 amount 0; 4 over its budget; 5 cancelled;
-- 6 ten days old, already sent to INE; 7 of the other user's candidate.
INSERT INTO RegistroMatriz (IdRegistroMatriz, Agrupador, IdCandidato, IdPeriodo, IdEvento, Fecha, Importe, Cancelado, CargadoINE) VALUES
    (1, 'AGR-0001', 1, 2, 11, current_date, 15000.00, false, false),
    (2, 'AGR-0002', 1, 2, 12, current_date, 3000.00, false, false),
    (3, 'AGR-0003', 1, 2, 21, current_date, 0.00, false, false),
    (4, 'AGR-0004', 2, 2, 11, current_date, 80000.00, false, false),
    (5, 'AGR-0005', 2, 2, 12, current_date, 2500.00, true, false),
    (6, 'AGR-0006', 1, 1, 12, current_date - 10, 1200.00, false, true),
    (7, 'AGR-0007', 3, 2, 21, current_date, 5000.00, false, false);

INSERT INTO RegistroArchivos (IdRegistroUnico, IdRegistroMatriz, IdDocumento, NombreArchivo, archivo, Borrado)
SELECT row_number() OVER (ORDER BY r, d, n), r, d, n, convert_to('Evidencia ' || n, 'UTF8'), b
FROM (VALUES
    (1, 173, 'factura-0001.pdf', false), (1, 174, 'factura-0001.xml', false), (1, 175, 'pago-0001.pdf', false),
    (1, 176, 'contrato-0001.pdf', false), (1, 178, 'foto-0001a.jpg', false), (1, 178, 'foto-0001b.jpg', false),
    (1, 182, 'permiso-0001.pdf', false),
    (2, 173, 'factura-0002.pdf', false), (2, 174, 'factura-0002.xml', false), (2, 175, 'pago-0002.pdf', true),
    (2, 178, 'foto-0002.jpg', false),
    (3, 173, 'factura-0003.pdf', false), (3, 174, 'factura-0003.xml', false), (3, 175, 'pago-0003.pdf', false),
    (3, 176, 'contrato-0003.pdf', false),
    (4, 173, 'factura-0004.pdf', false), (4, 174, 'factura-0004.xml', false), (4, 175, 'pago-0004.pdf', false),
    (4, 176, 'contrato-0004.pdf', false), (4, 178, 'foto-0004.jpg', false), (4, 182, 'permiso-0004.pdf', false),
    (5, 173, 'factura-0005.pdf', false),
    (6, 173, 'factura-0006.pdf', false), (6, 174, 'factura-0006.xml', false), (6, 175, 'pago-0006.pdf', false),
    (6, 178, 'foto-0006.jpg', false),
    (7, 173, 'factura-0007.pdf', false), (7, 174, 'factura-0007.xml', false), (7, 175, 'pago-0007.pdf', false),
    (7, 176, 'contrato-0007.pdf', false)) AS f(r, d, n, b);

INSERT INTO Presupuesto (IdEstado, IdDistrito, IdConcepto, IdEvento, Presupuesto) VALUES
    (1, 101, 1, 11, 50000.00), (1, 101, 1, 12, 10000.00), (1, 101, 2, 21, 10000.00),
    (1, 102, 1, 11, 20000.00), (1, 102, 1, 12, 5000.00), (2, 201, 2, 21, 8000.00);
INSERT INTO Techo VALUES (1, 101, 100000.00), (1, 102, 80000.00), (2, 201, 90000.00);
INSERT INTO CorreoAviso VALUES
    (1, 'capturista.ana@example.com; apoyo.ana@example.com', 'supervisor.jalisco@example.com'),
    (2, 'capturista.bruno@example.com', 'supervisor.jalisco@example.com'),
    (3, 'capturista.carla@example.com', 'supervisor.nl@example.com');
INSERT INTO Parametro VALUES (1, 'Cierre de campaña habilitado', 1), (2, 'Días de consulta del seguimiento', 3);
