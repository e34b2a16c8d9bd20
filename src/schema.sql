CREATE TABLE Compania (rfc varchar(13) PRIMARY KEY, nombre text, direccion text, logo text, uri text, banco text, cuenta text);

CREATE TABLE cuentas (rfc varchar(13), listid text, account text, nombre text, descripcion text, nivel text, fecha date,
    naturaleza text, ctaBanco text, banco text, tipo text, specialAccount text, padre text, PRIMARY KEY (rfc, listid));

CREATE TABLE listaSat (account text PRIMARY KEY, name text);

CREATE TABLE usuarios (nombre text PRIMARY KEY, password text NOT NULL);

CREATE TABLE cuentasAgrupadas (rfc varchar(13), listid text, accountSat text, PRIMARY KEY (rfc, listid));

CREATE TABLE periodoMonth (numero int PRIMARY KEY, nombre text);

CREATE TABLE periodoYear (year int PRIMARY KEY);
