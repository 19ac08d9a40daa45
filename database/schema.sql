-- Tables of the expense evidence database (PostgreSQL). Unquoted names fold to lower case, so the
-- client's own SQL on RegistroArchivos runs as it is written.
CREATE TABLE Periodo (IdPeriodo int PRIMARY KEY, Periodo text NOT NULL);
CREATE TABLE Nivel (IdNivel int PRIMARY KEY, DescripcionNivel text NOT NULL);
CREATE TABLE Estado (IdEstado int PRIMARY KEY, Estado text NOT NULL);
CREATE TABLE Distrito (IdDistrito int PRIMARY KEY, IdEstado int NOT NULL REFERENCES Estado, Distrito text NOT NULL);
CREATE TABLE Candidato (IdCandidato int PRIMARY KEY, Candidato text NOT NULL, IdNivel int NOT NULL REFERENCES Nivel,
    IdEstado int NOT NULL REFERENCES Estado, IdDistrito int NOT NULL REFERENCES Distrito);
CREATE TABLE Usuario (IdUsuario int PRIMARY KEY, Usuario text NOT NULL UNIQUE, Nombre text NOT NULL,
    Password text NOT NULL, FechaCierre timestamp);
-- The candidates each user may see.
CREATE TABLE UsuarioCandidato (IdUsuario int REFERENCES Usuario, IdCandidato int REFERENCES Candidato,
    PRIMARY KEY (IdUsuario, IdCandidato));
CREATE TABLE Concepto (IdConcepto int PRIMARY KEY, Concepto text NOT NULL);
-- Expense types ("Tipo de Gasto") of a concept.
CREATE TABLE Evento (IdEvento int PRIMARY KEY, IdConcepto int NOT NULL REFERENCES Concepto, Evento text NOT NULL);
-- Document types; Documento is the name of its column in the evidence matrix.
CREATE TABLE Documento (IdDocumento int PRIMARY KEY, Documento text NOT NULL);
-- The document types that apply to an expense type; Obligatorio: needed to exercise the record.
CREATE TABLE EventoDocumento (IdEvento int REFERENCES Evento, IdDocumento int REFERENCES Documento,
    Obligatorio boolean NOT NULL, PRIMARY KEY (IdEvento, IdDocumento));
-- An expense grouping (Agrupador) and its state.
CREATE TABLE RegistroMatriz (IdRegistroMatriz int PRIMARY KEY, Agrupador text NOT NULL,
    IdCandidato int NOT NULL REFERENCES Candidato, IdPeriodo int NOT NULL REFERENCES Periodo,
    IdEvento int NOT NULL REFERENCES Evento, Fecha date NOT NULL, Importe numeric(14,2) NOT NULL,
    Cancelado boolean NOT NULL DEFAULT false, CargadoINE boolean NOT NULL DEFAULT false,
    Ejercido boolean NOT NULL DEFAULT false);
CREATE TABLE RegistroArchivos (IdRegistroUnico int PRIMARY KEY, IdRegistroMatriz int NOT NULL REFERENCES RegistroMatriz,
    IdDocumento int NOT NULL REFERENCES Documento, NombreArchivo text NOT NULL, archivo bytea NOT NULL,
    Borrado boolean NOT NULL DEFAULT false);
CREATE TABLE Presupuesto (IdEstado int, IdDistrito int, IdConcepto int, IdEvento int,
    Presupuesto numeric(14,2) NOT NULL, Ejercido numeric(14,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (IdEstado, IdDistrito, IdConcepto, IdEvento));
CREATE TABLE Techo (IdEstado int, IdDistrito int, Techo numeric(14,2) NOT NULL, PRIMARY KEY (IdEstado, IdDistrito));
-- Staging of a budget or ceiling load, with the outcome of its validation.
CREATE TABLE CargaPresupuesto (Renglon serial PRIMARY KEY, IdEstado int, IdDistrito int, IdConcepto int,
    IdEvento int, Importe numeric(14,2), Valido boolean, Observaciones text);
CREATE TABLE CargaPresupuestoTecho (Renglon serial PRIMARY KEY, IdEstado int, IdDistrito int,
    Techo numeric(14,2), Valido boolean, Observaciones text);
CREATE TABLE ValidaRFC (RFC text PRIMARY KEY, Nombre text, Estatus text);
CREATE TABLE CorreoAviso (IdCandidato int PRIMARY KEY REFERENCES Candidato, Capturista text NOT NULL, Supervisor text NOT NULL);
CREATE TABLE Parametro (IdParametro int PRIMARY KEY, Descripcion text NOT NULL, Valor int);
