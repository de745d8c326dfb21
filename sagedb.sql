-- Tables of the sagedb database, as the program's SQL uses them (PostgreSQL). Inserts name no
-- columns, so the column order matters.
create table LibraryInfo (id integer primary key, libraryname varchar(255), species varchar(64), iddbname varchar(64), decription varchar(1024));
create table Groups (groupname varchar(255), libraryid integer, source varchar(64));
create table DatabaseDescriptions (iddbname varchar(64), description varchar(1024), dbname1 varchar(255), dbname2 varchar(255), speciesid varchar(64), dbname3 varchar(255));
create table speciesdescriptions (speciesid varchar(64), description varchar(255));
create table idcounter (idcount integer, name varchar(64));
create table urlref (dbname varchar(64), pre varchar(1024), post varchar(1024));
create table dbrules (dbname varchar(64), removeprefix varchar(64), addprefix varchar(64), removepostfix varchar(64), addpostfix varchar(64), isnumeric char(1), maxlength integer);
create table ComplexPath (id integer, db1 varchar(64), db2 varchar(64), type integer, forwardnav varchar(8), path integer, pathgroup integer);
create table RelationshipPath (db1 varchar(64), db2 varchar(64), type integer, forwardnav varchar(8));
create table PhenotypeRelationships (iddbname varchar(64), dbname varchar(64), id varchar(255), value varchar(255));
-- The values of each library (read by DbConnection.retrieve): one row per id.
create table ExpressionValues (libraryid integer, id varchar(255), value double precision);
