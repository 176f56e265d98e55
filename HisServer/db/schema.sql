-- PostgreSQL schema for the back end, standing in for its DB2 database (see stubs/IBM.Data.DB2).
-- Generated: one table for each table that EntityDataHis's typed DataSets and entity classes name,
-- with their columns and types, plus columns that EntityDAOHis's SQL uses on those tables.
-- Load: psql -h 127.0.0.1 -U his -d his -v ON_ERROR_STOP=1 -f HisServer/db/schema.sql

-- DB2's functions, for the ones that stubs/IBM.Data.DB2/Db2Sql.cs leaves by name; the cast
-- functions whose names are PostgreSQL keywords (CHAR, INT, DECIMAL, ...) it renames to DB2_CHAR, ...
CREATE OR REPLACE FUNCTION db2_timestamp(text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
$$ SELECT regexp_replace(trim($1), '^(\d{4}-\d{1,2}-\d{1,2})-(\d{1,2})\.(\d{1,2})\.(\d{1,2})', '\1 \2:\3:\4')::timestamp $$;
CREATE OR REPLACE FUNCTION db2_timestamp(timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION db2_timestamp(date, time) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 $$;
CREATE OR REPLACE FUNCTION db2_timestamp(text, text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1::date + $2::time $$;
CREATE OR REPLACE FUNCTION db2_time(timestamp) RETURNS time LANGUAGE sql IMMUTABLE AS $$ SELECT $1::time $$;
CREATE OR REPLACE FUNCTION db2_time(text) RETURNS time LANGUAGE sql IMMUTABLE AS $$ SELECT replace(trim($1), '.', ':')::time $$;
CREATE OR REPLACE FUNCTION db2_time(time) RETURNS time LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;

CREATE OR REPLACE FUNCTION days(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT ($1::date - date '0001-01-01') + 1 $$;
CREATE OR REPLACE FUNCTION days(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT days(db2_timestamp($1)) $$;
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(year FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION year(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT year(db2_timestamp($1)) $$;
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(month FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION month(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT month(db2_timestamp($1)) $$;
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(day FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION day(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT day(db2_timestamp($1)) $$;
CREATE OR REPLACE FUNCTION hour(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(hour FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION hour(time) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(hour FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION minute(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(minute FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION minute(time) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(minute FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION second(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT floor(extract(second FROM $1))::integer $$;
CREATE OR REPLACE FUNCTION second(time) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT floor(extract(second FROM $1))::integer $$;
CREATE OR REPLACE FUNCTION dayofweek(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(dow FROM $1)::integer + 1 $$;
CREATE OR REPLACE FUNCTION midnight_seconds(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(epoch FROM $1::time)::integer $$;
CREATE OR REPLACE FUNCTION midnight_seconds(time) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT extract(epoch FROM $1)::integer $$;

CREATE OR REPLACE FUNCTION value(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION value(anycompatible, anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2, $3) $$;
CREATE OR REPLACE FUNCTION locate(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT strpos($2, $1) $$;
CREATE OR REPLACE FUNCTION locate(text, text, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE WHEN strpos(substr($2, $3), $1) = 0 THEN 0 ELSE strpos(substr($2, $3), $1) + $3 - 1 END $$;
CREATE OR REPLACE FUNCTION posstr(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT strpos($1, $2) $$;
-- LIKE on a number, which DB2 casts to text (RegisterTypeDAO.FindByCustom on REGISTERTYPEID)
CREATE OR REPLACE FUNCTION db2_like(integer, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text LIKE $2 $$;
DROP OPERATOR IF EXISTS ~~ (integer, text);
CREATE OPERATOR ~~ (LEFTARG = integer, RIGHTARG = text, FUNCTION = db2_like);
-- A string compared with a number (=, <>, <, <=, >, >=), which DB2 compares as numbers, the string cast
-- to DECFLOAT (T_TWO_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID). numeric takes every integer
-- type and text every string type, so each such comparison finds the one operator.
DO $do$
DECLARE
    op text[];
BEGIN
    FOREACH op SLICE 1 IN ARRAY ARRAY[['=', 'eq'], ['<>', 'ne'], ['<', 'lt'], ['<=', 'le'], ['>', 'gt'], ['>=', 'ge']] LOOP
        EXECUTE format('CREATE OR REPLACE FUNCTION db2_%s(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 %s $2::numeric $$', op[2], op[1]);
        EXECUTE format('CREATE OR REPLACE FUNCTION db2_%s(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric %s $2 $$', op[2], op[1]);
        EXECUTE format('DROP OPERATOR IF EXISTS %s (numeric, text)', op[1]);
        EXECUTE format('DROP OPERATOR IF EXISTS %s (text, numeric)', op[1]);
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = numeric, RIGHTARG = text, FUNCTION = db2_%s)', op[1], op[2]);
        EXECUTE format('CREATE OPERATOR %s (LEFTARG = text, RIGHTARG = numeric, FUNCTION = db2_%s)', op[1], op[2]);
    END LOOP;
END
$do$;
CREATE OR REPLACE FUNCTION round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT round($1::numeric, $2)::double precision $$;
CREATE OR REPLACE FUNCTION trunc(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1::numeric, $2)::double precision $$;

-- CHAR and VARCHAR: DB2's forms of dates and times; numbers as text
CREATE OR REPLACE FUNCTION db2_char(text) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION db2_char(text, integer) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT rpad($1, $2) $$;
CREATE OR REPLACE FUNCTION db2_char(timestamp) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT to_char($1, 'YYYY-MM-DD-HH24.MI.SS.US') $$;
CREATE OR REPLACE FUNCTION db2_char(date) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT to_char($1, 'YYYY-MM-DD') $$;
CREATE OR REPLACE FUNCTION db2_char(time) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT to_char($1, 'HH24.MI.SS') $$;
CREATE OR REPLACE FUNCTION db2_char(integer) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION db2_char(bigint) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION db2_char(numeric) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION db2_char(double precision) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION db2_varchar(text) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION db2_varchar(text, integer) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT left($1, $2) $$;
CREATE OR REPLACE FUNCTION db2_varchar(timestamp) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT db2_char($1) $$;
CREATE OR REPLACE FUNCTION db2_varchar(date) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT db2_char($1) $$;
CREATE OR REPLACE FUNCTION db2_varchar(numeric) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION db2_varchar(double precision) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION db2_clob(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;

-- Numbers: DB2 truncates toward zero where PostgreSQL's casts round
CREATE OR REPLACE FUNCTION db2_int(numeric) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1)::integer $$;
CREATE OR REPLACE FUNCTION db2_int(double precision) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1)::integer $$;
CREATE OR REPLACE FUNCTION db2_int(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT trunc(trim($1)::numeric)::integer $$;
CREATE OR REPLACE FUNCTION db2_integer(numeric) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT db2_int($1) $$;
CREATE OR REPLACE FUNCTION db2_integer(double precision) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT db2_int($1) $$;
CREATE OR REPLACE FUNCTION db2_integer(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT db2_int($1) $$;
CREATE OR REPLACE FUNCTION db2_smallint(numeric) RETURNS smallint LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1)::smallint $$;
CREATE OR REPLACE FUNCTION db2_smallint(text) RETURNS smallint LANGUAGE sql IMMUTABLE AS $$ SELECT trunc(trim($1)::numeric)::smallint $$;
CREATE OR REPLACE FUNCTION db2_bigint(numeric) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1)::bigint $$;
CREATE OR REPLACE FUNCTION db2_bigint(double precision) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1)::bigint $$;
CREATE OR REPLACE FUNCTION db2_bigint(text) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT trunc(trim($1)::numeric)::bigint $$;
CREATE OR REPLACE FUNCTION db2_decimal(numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1) $$;
CREATE OR REPLACE FUNCTION db2_decimal(numeric, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1) $$;
CREATE OR REPLACE FUNCTION db2_decimal(numeric, integer, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1, $3) $$;
CREATE OR REPLACE FUNCTION db2_decimal(double precision) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1::numeric) $$;
CREATE OR REPLACE FUNCTION db2_decimal(double precision, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1::numeric) $$;
CREATE OR REPLACE FUNCTION db2_decimal(double precision, integer, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1::numeric, $3) $$;
CREATE OR REPLACE FUNCTION db2_decimal(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc(trim($1)::numeric) $$;
CREATE OR REPLACE FUNCTION db2_decimal(text, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc(trim($1)::numeric) $$;
CREATE OR REPLACE FUNCTION db2_decimal(text, integer, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc(trim($1)::numeric, $3) $$;
CREATE OR REPLACE FUNCTION db2_dec(numeric, integer, integer) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1, $3) $$;
CREATE OR REPLACE FUNCTION db2_double(double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION db2_double(numeric) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT $1::double precision $$;
CREATE OR REPLACE FUNCTION db2_double(text) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT trim($1)::double precision $$;
CREATE OR REPLACE FUNCTION db2_float(double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION db2_float(text) RETURNS double precision LANGUAGE sql IMMUTABLE AS $$ SELECT trim($1)::double precision $$;
CREATE OR REPLACE FUNCTION db2_real(double precision) RETURNS real LANGUAGE sql IMMUTABLE AS $$ SELECT $1::real $$;

-- DB2's catalog, as far as the DAOs read it
CREATE SCHEMA IF NOT EXISTS sysibm;
DROP TABLE IF EXISTS sysibm.sysdummy1;
CREATE TABLE sysibm.sysdummy1 (ibmreqd char(1));
INSERT INTO sysibm.sysdummy1 VALUES ('Y');
CREATE OR REPLACE VIEW sysibm.systables AS
    SELECT upper(table_name)::varchar AS name, 'DB2ADMIN'::varchar AS creator,
           CASE table_type WHEN 'VIEW' THEN 'V' ELSE 'T' END::varchar AS type
    FROM information_schema.tables WHERE table_schema = 'public';
CREATE OR REPLACE VIEW sysibm.syscolumns AS
    SELECT upper(column_name)::varchar AS name, upper(table_name)::varchar AS tbname, 'DB2ADMIN'::varchar AS tbcreator,
           upper(data_type)::varchar AS coltype, coalesce(character_maximum_length, numeric_precision, 0) AS length,
           ordinal_position - 1 AS colno
    FROM information_schema.columns WHERE table_schema = 'public';
CREATE SCHEMA IF NOT EXISTS syscat;
-- The routines of the database; DB2's own functions above, which are IMMUTABLE, stand as SYSIBM's
CREATE OR REPLACE VIEW syscat.procedures AS
    SELECT upper(routine_name)::varchar AS procname, specific_name::varchar AS specificname,
           CASE is_deterministic WHEN 'YES' THEN 'SYSIBM' ELSE 'DB2ADMIN' END::varchar AS definer
    FROM information_schema.routines WHERE routine_schema = 'public';
CREATE OR REPLACE VIEW syscat.routineparms AS
    SELECT upper(r.routine_name)::varchar AS routinename, p.specific_name::varchar AS specificname,
           upper(p.parameter_name)::varchar AS parmname, upper(p.data_type)::varchar AS typename,
           coalesce(p.character_maximum_length, p.numeric_precision, 0) AS length, coalesce(p.numeric_scale, 0) AS scale,
           CASE p.parameter_mode WHEN 'IN' THEN 'P' WHEN 'OUT' THEN 'O' ELSE 'B' END::varchar AS rowtype,
           p.parameter_mode::varchar AS parm_mode, p.ordinal_position AS ordinal
    FROM information_schema.parameters p JOIN information_schema.routines r USING (specific_schema, specific_name)
    WHERE p.specific_schema = 'public';
CREATE OR REPLACE VIEW syscat.procparms AS SELECT * FROM syscat.routineparms;

DROP TABLE IF EXISTS CLINICBRIEFEMR CASCADE;
CREATE TABLE CLINICBRIEFEMR (
    ADMITOFFICE varchar,
    ALLERGEN varchar,
    CASEINCHIEF varchar,
    DIAGNOSEID varchar,
    DIAGNOSETIMES integer,
    DIAGRESULT varchar,
    EMRCONTENT varchar,
    EMRID varchar,
    EMRSTATE integer,
    GETPDATE varchar,
    MORBIDITY varchar,
    NOTICE varchar,
    PHYSICAL varchar,
    REEXAM integer,
    REGISTERID varchar,
    SECDIAGNOSIS varchar,
    SICKCIRCS varchar,
    TRANCONCEIT varchar,
    VISITDOCTOR varchar,
    VISITOFFICE varchar,
    VISITTIME timestamp,
    PROOFNOTICE varchar
);

DROP TABLE IF EXISTS CLINICCHECKREQUISITIONREPORT CASCADE;
CREATE TABLE CLINICCHECKREQUISITIONREPORT (
    BILLID varchar,
    CHECKTYPE varchar,
    CLINICRECIPEID varchar,
    DIAGNOSEID varchar,
    REGISTERID varchar,
    COMPAGESID varchar,
    COMPAGESMARKER integer,
    SUMMARY varchar,
    EXECOFFICEID varchar,
    REQUISITIONDOCTORID varchar,
    REQUISITIONTIME timestamp,
    DETAILACCOUNTID varchar,
    CHECKFLAG integer,
    CHECKITEMID varchar,
    CHECKITEM varchar,
    CHECKITEMNAME varchar,
    FILEPATH varchar,
    REPORTDOCTORID varchar,
    REPORTTIME timestamp,
    CHARGEFLAG integer,
    RESULTONE varchar,
    RESULTTWO varchar,
    CHECKONE varchar,
    CHECKTWO varchar
);

DROP TABLE IF EXISTS CLINICDIAGENREGISTER CASCADE;
CREATE TABLE CLINICDIAGENREGISTER (
    DIAGNOSEID varchar,
    DIAGNOSEDEGREE integer,
    REGISTEROFFICEID varchar,
    DIAGNOSISOFFICE varchar,
    DIAGNOSISDOCTORID varchar,
    DIAGNOSISTIME timestamp,
    DIAGNOSISSTATE integer,
    OPERATETIME timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS CLINICOPERATIONNO CASCADE;
CREATE TABLE CLINICOPERATIONNO (
    CURRENTVALUE integer,
    OPERATIONID varchar,
    PREFIXMARKER varchar
);

DROP TABLE IF EXISTS CLINICPHYSICIANRECIPE CASCADE;
CREATE TABLE CLINICPHYSICIANRECIPE (
    CLINICRECIPEID varchar,
    RECIPELISTNUM integer,
    DIAGNOSEID varchar,
    RECIPECONTENT varchar,
    CARDID varchar,
    USAGEID varchar,
    REGISTEROFFICEID varchar,
    DOSE numeric,
    REGISTERID varchar,
    DOSEUNIT varchar,
    DOSECOUNT numeric,
    AMOUNT numeric,
    UNITPRICE numeric,
    TOTALMONEY numeric,
    EXECOFFICEID varchar,
    DOCTORID varchar,
    OPERATETIME timestamp,
    OPERATORID varchar,
    RECIPESTATE integer,
    RECIPETYPE varchar,
    TOTALAMOUNT varchar,
    TOHAVEMEDICINEFREQUENCY varchar,
    COMPAGESID varchar,
    COMPAGESMARKER varchar,
    REQUISITIONSTATE varchar,
    WARN integer,
    REMARK varchar,
    USEDAYS integer,
    ADVICE varchar,
    COORDINATORID varchar,
    EXEDOCTORID varchar,
    EXEOPERATETIME timestamp,
    APPLYDOCNO varchar,
    GROUPNUM integer,
    GROUPNUMCHECK smallint,
    UNITOLD varchar,
    USETYPE varchar,
    RESERVESTATE integer
);

DROP TABLE IF EXISTS CLINIC_MT_QUEUE CASCADE;
CREATE TABLE CLINIC_MT_QUEUE (
    PRIORITY integer,
    QUEUEDATE timestamp,
    QUEUEID varchar,
    QUEUENO integer,
    RESERVEID varchar
);

DROP TABLE IF EXISTS CLINIC_MT_RESERVE CASCADE;
CREATE TABLE CLINIC_MT_RESERVE (
    CHECKDOCTORID varchar,
    CHECKINTIMES timestamp,
    CHECKSTATUS integer,
    COMPLETIONTIME timestamp,
    DIAGNOSEID varchar,
    EXAMINENAME varchar,
    OFFICEID varchar,
    OPERATORID varchar,
    REGISTERID varchar,
    RESERVEENDTIME timestamp,
    RESERVEID varchar,
    RESERVESTARTTIME timestamp,
    RESSTATUS integer,
    RESERVETYPE varchar,
    SUSPENDTIME timestamp
);

DROP TABLE IF EXISTS CLINIC_RESEVER_RECIPE CASCADE;
CREATE TABLE CLINIC_RESEVER_RECIPE (
    CLINICRECIPEID varchar,
    RESERVEID varchar
);

DROP TABLE IF EXISTS CP_CANELINPATHREASON CASCADE;
CREATE TABLE CP_CANELINPATHREASON (
    CURRENTINHOSMARK integer,
    ICDCODE varchar,
    INHOSID varchar,
    OPERATORTIME timestamp,
    OPERATORUSER varchar,
    REASONCONTENT varchar,
    REASONID varchar
);

DROP TABLE IF EXISTS CP_CLINICALPATH CASCADE;
CREATE TABLE CP_CLINICALPATH (
    APPROVALTIME timestamp,
    APPROVALUSER varchar,
    CLINICALPATHID varchar,
    CLINICALPATHNAME varchar,
    CREATETIME timestamp,
    CREATEUSER varchar,
    CUSTOMCODE varchar,
    DATEOFADMISSION numeric,
    DATEOFADMISSIONCOUNT numeric,
    DESCRIPTION varchar,
    DIAGNOSISBASIS varchar,
    DRUGCHOICE varchar,
    INSPECTIONITEMS varchar,
    ISAPPROVAL integer,
    ISENABLE integer,
    ISFORCEDPATH integer,
    OFFICEID varchar,
    OFFICENAME varchar,
    PATHTYPE varchar,
    SPELLNO varchar,
    TREATMENT varchar,
    VARIATIONOFANALYSIS varchar
);

DROP TABLE IF EXISTS CP_CLINICALTYPE CASCADE;
CREATE TABLE CP_CLINICALTYPE (
    CLINICALPATHID varchar,
    CLINICALTYPEID varchar,
    TYPECONTENT varchar,
    TYPEINDEX integer,
    TYPENAME varchar
);

DROP TABLE IF EXISTS CP_CONDITIONINFO CASCADE;
CREATE TABLE CP_CONDITIONINFO (
    CLINICALPATHID varchar,
    CONDITIONID varchar,
    CONDITIONNAME varchar,
    DECRIPTION varchar,
    ICDCODE varchar
);

DROP TABLE IF EXISTS CP_CONDITIONVARIATION CASCADE;
CREATE TABLE CP_CONDITIONVARIATION (
    CONDITIONTYPE varchar,
    CONDITIONVARIATION double precision,
    PATIENTSCLINICALID double precision,
    PATIENTSID varchar,
    VARIATIONREASON varchar
);

DROP TABLE IF EXISTS CP_DISCHARGESTANDARD CASCADE;
CREATE TABLE CP_DISCHARGESTANDARD (
    CLINICALPATHID varchar,
    CONTENT varchar,
    DSNUMBER integer,
    OUTHOSTYPE varchar
);

DROP TABLE IF EXISTS CP_PATHDIC CASCADE;
CREATE TABLE CP_PATHDIC (
    DICID varchar,
    DICNAME varchar,
    DICTYPE varchar,
    DICVALUE varchar,
    EXPENTION varchar,
    PARENTID varchar,
    SPELLNO varchar
);

DROP TABLE IF EXISTS CP_PATHFORMDOCTOR CASCADE;
CREATE TABLE CP_PATHFORMDOCTOR (
    CLINICALPATHID varchar,
    CONTENT varchar,
    DICID varchar,
    DICNAME varchar,
    ISOPTIONAL integer,
    MEDORDTYPE varchar,
    PATHFORMDOCTORID varchar,
    PATHSCHEDULEID integer,
    REMARK varchar,
    SORTNUMBER integer
);

DROP TABLE IF EXISTS CP_PATHSCHEDULE CASCADE;
CREATE TABLE CP_PATHSCHEDULE (
    CLINICALPATHID varchar,
    DATEDESCRIPTION varchar,
    DATEOFADMISSIONCOUNT integer,
    ENDDAY integer,
    PATHSCHEDULEID integer,
    STARTDAY integer,
    UNITTEXT varchar
);

DROP TABLE IF EXISTS CP_PATIENTSCHEDULE CASCADE;
CREATE TABLE CP_PATIENTSCHEDULE (
    DATEDESCRIPTION varchar,
    DATEOFADMISSIONCOUNT integer,
    ENDDAY integer,
    ENDTIME timestamp,
    FIRSTENDTIME timestamp,
    FIRSTSTARTTIME timestamp,
    OPERATIME timestamp,
    OPERATIONUSER varchar,
    PATIENTSCHEDULEID varchar,
    PATIENTSCLINICALID varchar,
    STARTDAY integer,
    STARTTIME timestamp,
    UNITTEXT varchar
);

DROP TABLE IF EXISTS CP_PATIENTSCLINICAL CASCADE;
CREATE TABLE CP_PATIENTSCLINICAL (
    PATIENTSCLINICALID varchar,
    CLINICALPATHID varchar,
    INHOSID varchar,
    DATEOFADMISSIONCOUNT numeric,
    CURRENTINHOSMARK integer,
    INTOPATHTIME timestamp,
    OUTPATHTIME timestamp,
    ISNORMAL integer,
    OPERATIONUSER varchar
);

DROP TABLE IF EXISTS CP_PATIENTSDOCTOR CASCADE;
CREATE TABLE CP_PATIENTSDOCTOR (
    DOSE varchar,
    EXPENTION varchar,
    FREQID varchar,
    ISGENERATE integer,
    MEDORDGROUP varchar,
    MEDORDID varchar,
    MEDORDTYPE varchar,
    OFFICEID varchar,
    OFFICENAME varchar,
    PATIENTSCLINICALID varchar,
    PATIENTSDOCTORID varchar,
    PATIENTSFORMCONTENTSID varchar,
    REMARK varchar,
    UNIT varchar,
    UNITPRICE numeric,
    USAGEID varchar
);

DROP TABLE IF EXISTS CP_PATIENTSFORMCONTENTS CASCADE;
CREATE TABLE CP_PATIENTSFORMCONTENTS (
    CONTENT varchar,
    ISCOMPLETE integer,
    ISEDIT integer,
    ISOPTIONAL integer,
    ISVARIATION integer,
    ITEMTYPE varchar,
    OPERATIME timestamp,
    OPERATIONUSER varchar,
    PATIENTSCHEDULEID varchar,
    PATIENTSFORMCONTENTSID varchar,
    REMARK varchar,
    SORTNUMBER integer
);

DROP TABLE IF EXISTS C_ANTIMICROBIALDRUGSUSEAPPLY CASCADE;
CREATE TABLE C_ANTIMICROBIALDRUGSUSEAPPLY (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    PARENTNO integer,
    CHILDNO integer,
    LONGORTEMP varchar,
    APPLYDATE timestamp,
    USEROFREASON varchar,
    BODYTEMPRATURE varchar,
    CHILLS varchar,
    LEUKOCYTE varchar,
    NEUTROPHIL varchar,
    HOSPITALACQUIREDPNEUMONIA varchar,
    CATHETERUSEOFMORETHAN24 varchar,
    PATHOGENDETECTION varchar,
    PATHOGENDETECTIONRESULTS varchar,
    SUSCEPTIBILITYTESTING varchar,
    DAYSUSEDANTIMICROBIALDRUGS90 varchar,
    OTHERSPECIFIED varchar,
    PROPHYSICIANS1 varchar,
    PROPHYSICIANS10PINION varchar,
    PROPHYSICIANS2 varchar,
    PROPHYSICIANS20PINION varchar,
    PHARMACIST varchar,
    PHARMACISTOPINION varchar,
    INFECTEDOCTOR varchar,
    INFECTEDDOCTOROPIION varchar,
    MICROORGANISMDOCTOR varchar,
    MICROORGANISMDOCTOROPINION varchar,
    SUMMARYCOMMENTS varchar,
    CONSULTATIONRESULTS varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS C_APPLYDRAWLEECHDOM CASCADE;
CREATE TABLE C_APPLYDRAWLEECHDOM (
    APPLYID varchar,
    LEECHDOMTYPE varchar,
    SENDMARK integer,
    STARTTIME timestamp,
    ENDTIME timestamp,
    EXECPHARMACYID varchar,
    OFFICEID varchar,
    APPLYPERSONID varchar,
    APPLYTIME timestamp,
    FLOORNUM varchar,
    REMARK varchar,
    ISURGENCY varchar
);

DROP TABLE IF EXISTS C_AUTOMEDORD_DETAIL CASCADE;
CREATE TABLE C_AUTOMEDORD_DETAIL (
    ITEMNO varchar,
    MEDORDTYPE varchar,
    AMOUNT numeric,
    EXECOFFICEID varchar,
    AUTOMEDORDID varchar,
    OPERATORID varchar
);

DROP TABLE IF EXISTS C_AUTOMEDORD_NEW CASCADE;
CREATE TABLE C_AUTOMEDORD_NEW (
    EXECOFFICE varchar,
    USAGEID varchar,
    ITEMNO varchar,
    MEDORDTYPE varchar,
    MEDORD varchar,
    UNIT varchar,
    AMOUNT integer,
    OPERATORID varchar,
    ISEXEOFFICE integer
);

DROP TABLE IF EXISTS C_BATCHEDITRECORD CASCADE;
CREATE TABLE C_BATCHEDITRECORD (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    PARENTNO integer,
    ORIBATCH varchar,
    CURRENTBATCH varchar,
    ORICONFIGMODE varchar,
    CURRENTCONFIGMODE varchar,
    EDITTYPE varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    ACTIVESTATE integer,
    EXECDATE timestamp
);

DROP TABLE IF EXISTS C_BATMEDORD CASCADE;
CREATE TABLE C_BATMEDORD (
    BATMEDORD varchar,
    SPELLNO varchar,
    STROKENO varchar,
    ITEMNO varchar,
    MEDORDTYPE varchar,
    MEDORD varchar,
    FREQID varchar,
    USAGEID varchar,
    DOSE numeric,
    DOSEUNIT varchar,
    DOSECOUNT numeric,
    AMOUNT numeric,
    TOTALAMOUNT numeric,
    EXECOFFICEID varchar,
    CHILDREN varchar,
    OUTHOSMED varchar,
    BATMEDORDID varchar,
    CODENO varchar,
    OPERATORID varchar,
    CUSTOMNO varchar,
    OWER varchar,
    BATMEDORDMAINID varchar,
    PERFORMFREQ varchar,
    MEDUSAGE varchar,
    TYPEINTIME timestamp,
    GROUPNUM integer
);

DROP TABLE IF EXISTS C_CHECKLISTS CASCADE;
CREATE TABLE C_CHECKLISTS (
    AMOUNT integer,
    APPLYOFFICE varchar,
    APPLYPERSON varchar,
    APPLYREMARK varchar,
    APPLYTIME timestamp,
    CHECKADVICE varchar,
    CHECKFIND varchar,
    CHECKITEM varchar,
    CHECKLISTNO varchar,
    CHECKOFFICE varchar,
    CHECKRESULT varchar,
    DIAGNOSEID varchar,
    DOCSTATE integer,
    ID varchar,
    PRECEDENCE integer,
    REGISTERID varchar,
    REPORTER varchar,
    REPORTTIME timestamp,
    TOTALMONEY numeric,
    UNITPRICE numeric
);

DROP TABLE IF EXISTS C_CLINICEMRQC_DETAIL CASCADE;
CREATE TABLE C_CLINICEMRQC_DETAIL (
    CHECKDOCTORID varchar,
    CHECKSTATE integer,
    CHECKTIME timestamp,
    ID varchar,
    LEVEL varchar,
    QUESTIONCONTENT varchar,
    QUESTIONMESGNAME varchar,
    QUESTIONTYPE varchar,
    RECORDID varchar
);

DROP TABLE IF EXISTS C_CLINICEMRQC_RECORD CASCADE;
CREATE TABLE C_CLINICEMRQC_RECORD (
    DIAGNOSEID varchar,
    DOCTORID varchar,
    OFFICEID varchar,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    RECORDID varchar,
    REGISTERID varchar,
    STATE integer
);

DROP TABLE IF EXISTS C_DOSAGE_MODE CASCADE;
CREATE TABLE C_DOSAGE_MODE (
    ID varchar,
    DOSAGETYPE varchar,
    STARTEXETIME varchar,
    ENDEXETIME varchar,
    DOSAGEBATCH varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS C_EMRTEMPLATE CASCADE;
CREATE TABLE C_EMRTEMPLATE (
    CASEINCHIEF varchar,
    CODENO varchar,
    EMRCONTENT varchar,
    NOTICE varchar,
    OPERATETIME timestamp,
    OPERATOR varchar,
    OWNERDOCTOR varchar,
    OWNEROFFICE varchar,
    PHYSICAL varchar,
    SPELLNO varchar,
    TEMPLATEID varchar,
    TEMPLATENAME varchar,
    TEMPLATETYPE varchar,
    WUBI varchar
);

DROP TABLE IF EXISTS C_ENTRUST CASCADE;
CREATE TABLE C_ENTRUST (
    CUSTOMNO varchar,
    ENTRUSTID varchar,
    ENTRUSTNAME varchar,
    ENTRUSTTYPE varchar,
    SPELLNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS C_EXECFAILLOG CASCADE;
CREATE TABLE C_EXECFAILLOG (
    EXECDATE timestamp,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    REASON varchar,
    DIAGNOSEID varchar,
    FROMTYPE varchar
);

DROP TABLE IF EXISTS C_EXEMPLAR CASCADE;
CREATE TABLE C_EXEMPLAR (
    ID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    EXEMPLAR varchar
);

DROP TABLE IF EXISTS C_GLOSSARY CASCADE;
CREATE TABLE C_GLOSSARY (
    GLOSSARYID varchar,
    CODENO varchar,
    SPELLNO varchar,
    STORKENO varchar,
    CUSTOMNO varchar,
    GLOSSARY varchar,
    OWER varchar,
    TYPE varchar,
    ISMANAGEMENT varchar
);

DROP TABLE IF EXISTS C_INSPECTCATEGORY CASCADE;
CREATE TABLE C_INSPECTCATEGORY (
    ID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    INSPECTCATEGORY varchar
);

DROP TABLE IF EXISTS C_IRRRESULT CASCADE;
CREATE TABLE C_IRRRESULT (
    CHILDNO integer,
    CURRENTINHOSMARK integer,
    INHOSID varchar,
    IRRRESULT varchar,
    IRRRESULTID varchar,
    NARID varchar,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    PARENTNO integer
);

DROP TABLE IF EXISTS C_LABORATORYREPORT CASCADE;
CREATE TABLE C_LABORATORYREPORT (
    APPLYOFFICE varchar,
    APPLYPERSON varchar,
    APPLYUSER varchar,
    APPLYTIME timestamp,
    DIAGNOSEID varchar,
    REGISTERID varchar,
    DOCSTATE integer,
    AMOUNT integer,
    UNITPRICE numeric,
    TOTALMONEY numeric,
    EXEMPLAR varchar,
    EXEMPLAREXPLAIN varchar,
    ID varchar,
    LABORATORYITEM varchar,
    LABORATORYOFFICE varchar,
    LABORATORYREPORTNO varchar,
    PRECEDENCE integer
);

DROP TABLE IF EXISTS C_LONGDOCADVICECONPRT CASCADE;
CREATE TABLE C_LONGDOCADVICECONPRT (
    CHILDNO integer,
    CURRENTINHOSMARK integer,
    INHOSID varchar,
    ISSTOP integer,
    PAGENO integer,
    PARENTNO integer,
    ROWNO integer,
    ISEXEC integer
);

DROP TABLE IF EXISTS C_LONGTERMMEDORD CASCADE;
CREATE TABLE C_LONGTERMMEDORD (
    AFFIRMANT varchar,
    AFFIRMTIME timestamp,
    AMOUNT numeric,
    CHILDNO integer,
    CHILDREN varchar,
    CURRENTINHOSMARK numeric,
    DAYAMOUNT numeric,
    DIAGNOSEID varchar,
    DOSE numeric,
    DOSECOUNT integer,
    DOSEUNIT varchar,
    EXECOFFICEID varchar,
    EXECTIMES integer,
    FIRSTEXECDATE timestamp,
    FIRSTEXECNURSEID varchar,
    FREQID varchar,
    INHOSID varchar,
    INVALIDMARK integer,
    INVALIDOPERATOR varchar,
    INVALIDTIME timestamp,
    IRRRESULT varchar,
    ISAFFIRM integer,
    ISSENDLEECHDOM integer,
    ITEMNO varchar,
    LSTEXECDATE timestamp,
    MEDORD varchar,
    MEDORDDOCTORID varchar,
    MEDORDNURSEID varchar,
    MEDORDTYPE varchar,
    NOTE varchar,
    OCCURDATE timestamp,
    OPERATORID varchar,
    OUTHOSMED integer,
    PARENTNO integer,
    PAYSUM numeric,
    STARTTIME timestamp,
    STOPDATE timestamp,
    STOPDOCDATE timestamp,
    STOPDOCTORID varchar,
    STOPNURSEID varchar,
    TOTALAMOUNT numeric,
    UNITPRICE numeric,
    USAGEID varchar,
    WARN integer,
    EXECOFFICENAME varchar,
    MEDORDDOCTOR varchar,
    MEDORDNURSE varchar,
    NARID varchar,
    PATIENTSDOCTORINFO varchar,
    AUSECHOICE varchar,
    AUSESPECIALDRUGR varchar
);

DROP TABLE IF EXISTS C_LTATTMEDORD CASCADE;
CREATE TABLE C_LTATTMEDORD (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    STOPDATE timestamp,
    PARENTNO integer,
    ATTACHNO integer,
    ITEMNO varchar,
    MEDORDTYPE varchar,
    AMOUNT numeric,
    EXECOFFICEID varchar,
    UNITPRICE numeric,
    PAYSUM numeric,
    OCCURDATE timestamp,
    LSTEXECDATE timestamp,
    EXECTIMES integer,
    MEDORDNURSEID varchar,
    MEDORD varchar,
    DOSUNIT varchar,
    INVALIDMARK integer,
    INVALIDOPERATOR varchar,
    INVALIDTIME timestamp
);

DROP TABLE IF EXISTS C_LTATTMEDORDEXEC CASCADE;
CREATE TABLE C_LTATTMEDORDEXEC (
    PARENTNO integer,
    ATTACHNO integer,
    DETAILACCOUNTID varchar,
    EXECTYPE varchar,
    EXECDATE timestamp,
    EXECTIMES integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    INVALIDMARK integer
);

DROP TABLE IF EXISTS C_LTMEDORDEXEC CASCADE;
CREATE TABLE C_LTMEDORDEXEC (
    PARENTNO integer,
    CHILDNO integer,
    DETAILACCOUNTID varchar,
    EXECTYPE varchar,
    EXECDATE timestamp,
    EXECTIMES integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    AUDITINGMARK integer,
    AUDITINGOPERATORID varchar,
    AUDITINGDATE timestamp,
    REVIEWOPERATORID varchar,
    REVIEWDATE timestamp,
    INHOSOFFICE varchar,
    MEDORDDOCTOR varchar,
    MEDORDNURSE varchar,
    MEDORDID varchar,
    ITEMID varchar,
    MEDORDAMOUNT numeric,
    AMOUNT numeric,
    UNITPRICE numeric,
    MONEY numeric,
    BILLOFOFFICEID varchar,
    BILLOFDOCTORID varchar,
    EXECOFFICEID varchar,
    ISCHARGE integer,
    CONFIGBATCH varchar,
    CONFIGMODE varchar,
    OPERATETIME timestamp,
    ORIBATCH varchar,
    INVALIDMARK integer,
    TAKEOPERATTIME timestamp,
    TAKEOPERATORID varchar,
    TAKEPLANTIME timestamp,
    TRUEEXECDATE timestamp,
    TRUEEXECOPERATORID varchar,
    TRUEOPERATEDATE timestamp
);

DROP TABLE IF EXISTS C_MATERIALSEXPEND_DETAIL CASCADE;
CREATE TABLE C_MATERIALSEXPEND_DETAIL (
    CLINICDETAILACCOUNTID varchar,
    ACCOUNTAMOUNT varchar,
    DETAILACCOUNTID varchar,
    CANCELMARK integer,
    DRUGSTOREID varchar,
    DRUGSTORE varchar,
    REGISTEROFFICEID varchar,
    REGISTERID varchar,
    DIAGNOSEID varchar,
    LEECHDOMDETAILNO varchar,
    AMOUNT numeric,
    RETAILPRICE numeric,
    TOTALMONEY numeric,
    WHOLESALEPRICE numeric,
    BUYPRICE numeric,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    BATCHSERIAL varchar,
    NEWBATCHSERIAL smallint,
    STORAGEAMOUNT varchar,
    AUDITINGTIME timestamp,
    AUDITINGPERSONID varchar
);

DROP TABLE IF EXISTS C_MEDORD_CHECK CASCADE;
CREATE TABLE C_MEDORD_CHECK (
    CHECKID varchar,
    INHOSID varchar,
    INHOSTIMES integer,
    MEDORDTYPE varchar,
    PARENTNO integer,
    OPERATETIME timestamp,
    CHECKOPERATORID1 varchar,
    CHECKOPERATORID2 varchar,
    CHECKOPERATORID3 varchar,
    CHECKOPERATORID4 varchar,
    CHECKTIME1 timestamp,
    CHECKTIME2 timestamp,
    CHECKTIME4 timestamp,
    CHECKITEM varchar,
    CHECKSTATE integer,
    CHECKTIME3 timestamp,
    EXECTIMES integer
);

DROP TABLE IF EXISTS C_MEDORD_CHECKITEM CASCADE;
CREATE TABLE C_MEDORD_CHECKITEM (
    CHECKITME varchar,
    CHECKOFFICEID varchar,
    OPERATORTIME timestamp,
    OPERATORID varchar,
    ITEMID varchar
);

DROP TABLE IF EXISTS C_MEDRECTYPE CASCADE;
CREATE TABLE C_MEDRECTYPE (
    CODENO varchar,
    CUSTOMNO varchar,
    MEDRECID varchar,
    MEDRECTYPE varchar,
    ORDERID integer,
    SPELLNO varchar,
    STROKENO varchar,
    USETYPE varchar
);

DROP TABLE IF EXISTS C_NARCOSISCODE CASCADE;
CREATE TABLE C_NARCOSISCODE (
    NARID varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    NARCOSIS varchar
);

DROP TABLE IF EXISTS C_NOEXECLOG CASCADE;
CREATE TABLE C_NOEXECLOG (
    PARENTNO integer,
    CHILDNO integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    EXECDATE timestamp,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS C_OPSCODE CASCADE;
CREATE TABLE C_OPSCODE (
    CODENO varchar,
    CUSTOMNO varchar,
    OPERATIONS varchar,
    OPSID varchar,
    SPELLNO varchar,
    STROKENO varchar,
    OPERATIONDISTINCTION varchar,
    INTERVENTIONALOPERATION varchar
);

DROP TABLE IF EXISTS C_OUTHOSLTMEDORD CASCADE;
CREATE TABLE C_OUTHOSLTMEDORD (
    STARTTIME timestamp,
    PARENTNO integer,
    CHILDNO integer,
    ITEMNO varchar,
    MEDORDTYPE varchar,
    MEDORD varchar,
    FREQID varchar,
    USAGEID varchar,
    DOSE numeric,
    DOSEUNIT varchar,
    DOSECOUNT integer,
    AMOUNT numeric,
    TOTALAMOUNT numeric,
    EXECOFFICEID varchar,
    UNITPRICE numeric,
    PAYSUM numeric,
    IRRRESULT varchar,
    CHILDREN varchar,
    OCCURDATE timestamp,
    STOPDATE timestamp,
    LSTEXECDATE timestamp,
    EXECTIMES integer,
    OUTHOSMED integer,
    MEDORDDOCTORID integer,
    MEDORDNURSEID integer,
    STOPDOCTORID integer,
    STOPNURSEID integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    PERFORMFREQ varchar,
    MEDUSAGE varchar
);

DROP TABLE IF EXISTS C_OUTHOSTEMPMEDORD CASCADE;
CREATE TABLE C_OUTHOSTEMPMEDORD (
    STARTTIME timestamp,
    PARENTNO integer,
    CHILDNO integer,
    ITEMNO varchar,
    MEDORDTYPE varchar,
    MEDORD varchar,
    FREQID varchar,
    USAGEID varchar,
    DOSE numeric,
    DOSEUNIT varchar,
    DOSECOUNT integer,
    AMOUNT numeric,
    TOTALAMOUNT numeric,
    EXECOFFICEID varchar,
    UNITPRICE numeric,
    PAYSUM numeric,
    IRRRESULT varchar,
    CHILDREN varchar,
    OCCURDATE timestamp,
    LSTEXECDATE timestamp,
    EXECTIMES integer,
    OUTHOSMED integer,
    MEDORDDOCTORID integer,
    MEDORDNURSEID integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    INVALIDMARK integer,
    INVALIDOPERATOR varchar,
    INVALIDTIME timestamp,
    NOTE varchar,
    PERFORMFREQ varchar,
    MEDUSAGE varchar,
    AUSECHOICE varchar
);

DROP TABLE IF EXISTS C_PATIENTINOFFICE_RECORD CASCADE;
CREATE TABLE C_PATIENTINOFFICE_RECORD (
    INHOSID varchar,
    CURRENTOFFICEID varchar,
    SOURCEOFFICEID varchar,
    INOFFICETIME timestamp,
    OPERATORID varchar,
    INOFFICEID integer,
    OUTOFFICETIME timestamp,
    CURRENTINHOSMARK integer
);

DROP TABLE IF EXISTS C_PERFORMFREQ CASCADE;
CREATE TABLE C_PERFORMFREQ (
    FREQID varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    PERFORMFREQ varchar,
    TIMES numeric,
    CHINESENAME varchar,
    SPACEDAY integer,
    BEGINTIME varchar,
    SPACETIME varchar,
    MONDAY integer,
    TUESDAY integer,
    WEDNESDAY integer,
    THURSDAY integer,
    FRIDAY integer,
    SATURDAY integer,
    SUNDAY integer,
    HERBSSELF integer,
    STOPFLAG integer
);

DROP TABLE IF EXISTS C_REQUISITION CASCADE;
CREATE TABLE C_REQUISITION (
    ITEMID varchar,
    REQUISITIONNO varchar,
    CHECKTYPE varchar,
    AMOUNT numeric,
    EXECOFFICEID varchar,
    OCCURDATE timestamp,
    DOCTORID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    FROMTYPE varchar,
    CHECKFLAG integer,
    DETAILACCOUNTID varchar
);

DROP TABLE IF EXISTS C_SICKCIRCS CASCADE;
CREATE TABLE C_SICKCIRCS (
    ID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    SICKCIRCS varchar
);

DROP TABLE IF EXISTS C_SUBCATEGORY CASCADE;
CREATE TABLE C_SUBCATEGORY (
    ID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    INSPECTCATEGORY varchar,
    SUBCATEGORY varchar
);

DROP TABLE IF EXISTS C_SURGICALDRAPE CASCADE;
CREATE TABLE C_SURGICALDRAPE (
    AMOUNT integer,
    APPLYOFFICE varchar,
    APPLYPERSON varchar,
    APPLYTIME timestamp,
    DIAGNOSEID varchar,
    DOCSTATE integer,
    ID varchar,
    PRECEDENCE integer,
    REGISTERID varchar,
    SURGDATE timestamp,
    SURGICALDRAPE varchar,
    SURGICALDRAPENO varchar,
    SURGOFFICE varchar,
    TOTALMONEY numeric,
    UNITPRICE numeric
);

DROP TABLE IF EXISTS C_TEMPATTMEDORD CASCADE;
CREATE TABLE C_TEMPATTMEDORD (
    PARENTNO integer,
    ATTACHNO integer,
    ITEMNO varchar,
    MEDORDTYPE varchar,
    AMOUNT numeric,
    EXECOFFICEID varchar,
    UNITPRICE numeric,
    PAYSUM numeric,
    OCCURDATE timestamp,
    LSTEXECDATE timestamp,
    EXECTIMES integer,
    MEDORDNURSEID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    ISAPPLICATION integer,
    MEDORD varchar,
    DOSEUNIT varchar,
    INVALIDMARK integer,
    INVALIDOPERATOR varchar,
    INVALIDTIME timestamp,
    BATCHSERIAL varchar
);

DROP TABLE IF EXISTS C_TEMPATTMEDORDEXEC CASCADE;
CREATE TABLE C_TEMPATTMEDORDEXEC (
    PARENTNO integer,
    ATTACHNO integer,
    DETAILACCOUNTID varchar,
    EXECTYPE varchar,
    EXECDATE timestamp,
    EXECTIMES integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    INVALIDMARK integer
);

DROP TABLE IF EXISTS C_TEMPDOCADVICECONPRT CASCADE;
CREATE TABLE C_TEMPDOCADVICECONPRT (
    CHILDNO integer,
    CURRENTINHOSMARK integer,
    INHOSID varchar,
    PAGENO integer,
    PARENTNO integer,
    ROWNO integer,
    ISEXEC integer
);

DROP TABLE IF EXISTS C_TEMPMEDORD CASCADE;
CREATE TABLE C_TEMPMEDORD (
    AFFIRMANT varchar,
    AFFIRMTIME timestamp,
    AMOUNT numeric,
    CHILDNO integer,
    CHILDREN varchar,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    DOSE numeric,
    DOSECOUNT integer,
    DOSEUNIT varchar,
    EXECOFFICEID varchar,
    EXECTIMES integer,
    FREQID varchar,
    INHOSID varchar,
    INVALIDMARK integer,
    INVALIDOPERATOR varchar,
    INVALIDTIME timestamp,
    IRRRESULT varchar,
    ISAFFIRM integer,
    ISAPPLICATION integer,
    ITEMNO varchar,
    LSTEXECDATE timestamp,
    MEDORD varchar,
    MEDORDDOCTORID varchar,
    MEDORDNURSEID varchar,
    MEDORDTYPE varchar,
    NARID varchar,
    NOTE varchar,
    OCCURDATE timestamp,
    OPERATIONID varchar,
    OPERATORID varchar,
    OUTHOSMED integer,
    PARENTNO integer,
    PAYSUM numeric,
    STARTTIME timestamp,
    TOTALAMOUNT numeric,
    UNITPRICE numeric,
    USAGEID varchar,
    WARN integer,
    PATIENTSDOCTORINFO varchar,
    AUSECHOICE varchar,
    AUSESPECIALDRUGR varchar,
    RECIPESTATE integer,
    COORDINATORID varchar,
    REGISTEROFFICEID varchar,
    CLINICRECIPEID varchar,
    REGISTERID varchar,
    RECIPETYPE varchar,
    RESERVESTATE integer
);

DROP TABLE IF EXISTS C_TEMPMEDORDEXEC CASCADE;
CREATE TABLE C_TEMPMEDORDEXEC (
    PARENTNO integer,
    CHILDNO integer,
    DETAILACCOUNTID varchar,
    EXECTYPE varchar,
    EXECDATE timestamp,
    EXECTIMES integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    DIAGNOSEID varchar,
    MEDORDID varchar,
    ITEMID varchar,
    MEDORDAMOUNT numeric,
    AMOUNT numeric,
    UNITPRICE numeric,
    MONEY numeric,
    BILLOFOFFICEID varchar,
    BILLOFDOCTORID varchar,
    EXECOFFICEID varchar,
    ISCHARGE integer,
    INVALIDMARK integer,
    TAKEOPERATTIME timestamp,
    TAKEOPERATORID varchar,
    TAKEPLANTIME timestamp,
    OPERATETIME timestamp,
    TRUEEXECDATE timestamp,
    TRUEEXECOPERATORID varchar,
    TRUEOPERATEDATE timestamp,
    COORDINATORID varchar,
    REGISTEROFFICEID varchar,
    CLINICRECIPEID varchar
);

DROP TABLE IF EXISTS C_TENDDETAIL CASCADE;
CREATE TABLE C_TENDDETAIL (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    TENDTIME varchar,
    HEAT numeric,
    PULSE numeric,
    BREATH numeric,
    PHYTEMPERATURE numeric,
    HEARTFREQ numeric,
    ASSISBREATH integer,
    TENDDATE timestamp,
    TEMPASSISBREATH varchar,
    NOTE varchar,
    INNAME varchar,
    INMEASURE numeric,
    OUTNAME varchar,
    OUTMEASURE numeric,
    ILLNESSOBEVERANDNURSEEFFECT varchar,
    BLOODPRESSURE varchar,
    BLOODSUGAR varchar,
    OPERATORID varchar,
    SATURATION varchar,
    TENDDETAILID varchar,
    CONSCIOUSNESS varchar,
    COLORCHARACTER varchar,
    INHALEOXYGEN numeric,
    INHALEOXYGENMODE varchar,
    CUTISCIRCS varchar,
    TENDMANAGE varchar,
    PAINDEGREE varchar
);

DROP TABLE IF EXISTS C_TENDRECORD CASCADE;
CREATE TABLE C_TENDRECORD (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    TENDDATE timestamp,
    ENTERITEM varchar,
    ENTER varchar,
    COMEOUTITEM varchar,
    COMEOUT varchar,
    BLOODPRESSURE varchar,
    STOOL varchar,
    ILLNESSNOTE varchar,
    SIGNATURE varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    DIAGNOSEPROBLEM varchar,
    CONTENTI varchar,
    CONTENTII varchar,
    CONTENTIII varchar,
    AFTEROPSDAY varchar,
    PEE varchar,
    WEIGHT varchar,
    HEIGHT varchar,
    BASECODE varchar,
    MEDHYPER varchar,
    TEMPOUTHOS integer,
    PEECAP varchar,
    BLOODPRESSUREPM varchar,
    LEADCAP varchar,
    BLOODPRESSURE_3 varchar,
    BLOODPRESSURE_4 varchar,
    ABDOMEN varchar,
    REMARK varchar,
    WATERINTAKE varchar
);

DROP TABLE IF EXISTS C_TRANCONCEIT CASCADE;
CREATE TABLE C_TRANCONCEIT (
    ID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    TRANCONCEIT varchar
);

DROP TABLE IF EXISTS DEATHREGIST CASCADE;
CREATE TABLE DEATHREGIST (
    ADDRESS varchar,
    AGE varchar,
    CCL varchar,
    CONTACTADDRESS varchar,
    CONTACTNAME varchar,
    DEATHADDRESS varchar,
    DEATHDAY timestamp,
    DEATHHOS varchar,
    DEATHREASON1 varchar,
    DEATHREASON2 varchar,
    DEATHREASON3 varchar,
    DEATHREASON4 varchar,
    DIAGACCORD varchar,
    DIAGUNIT varchar,
    DISEASE1 varchar,
    DISEASE2 varchar,
    DISEASE3 varchar,
    DOCTER varchar,
    FILLDATE timestamp,
    INHOSID varchar,
    OFFICE varchar,
    PID varchar,
    REASON varchar,
    SERVERPROVIDER varchar,
    TIMEINTERVAL1 varchar,
    TIMEINTERVAL2 varchar,
    TIMEINTERVAL3 varchar,
    TIMEINTERVAL4 varchar,
    TIMEINTERVAL5 varchar,
    TIMEINTERVAL6 varchar,
    TIMEINTERVAL7 varchar
);

DROP TABLE IF EXISTS DOCTORRECIPEMANAGE CASCADE;
CREATE TABLE DOCTORRECIPEMANAGE (
    USERID varchar,
    DOCTORCOMPETENCYNO varchar,
    DOCTOREXECUTANTNO varchar,
    IS_PT_AUTHORITY integer,
    IS_JMD_AUTHORITY integer,
    IS_JMDTWO_AUTHORITY integer,
    OPERATIONDISTINCTION varchar,
    OPERATOR varchar,
    BATDOCTORADVICERIGHT varchar,
    OUTEPRTEMPLATERIGHT varchar,
    ANTIBACTERIALAUTHORITY varchar,
    OPERATIONDISTINCTIONVERIFY varchar,
    TOXICDRUGS integer,
    HIGHRISKDRUG integer
);

DROP TABLE IF EXISTS DR_ANTEPARTUMCHECKIN CASCADE;
CREATE TABLE DR_ANTEPARTUMCHECKIN (
    BIRTHREGISTRATION varchar,
    CURRENTINHOSMARK integer,
    EDUCATIONALLEVEL varchar,
    GESTATIONPERIOD timestamp,
    INHOSID varchar,
    INVALIDORIGIN varchar,
    RECORDER varchar,
    RECORDINGTIME timestamp
);

DROP TABLE IF EXISTS DR_BABYINFO CASCADE;
CREATE TABLE DR_BABYINFO (
    ABDOMEN varchar,
    ANNALDATE timestamp,
    ANNALMAN varchar,
    ANUS varchar,
    ASPHYXIAMINUTE integer,
    AUDITDATE timestamp,
    AUDITID varchar,
    AUDITMAN varchar,
    AUDITSTATE varchar,
    BABYBIRTH timestamp,
    BABYHEALTH varchar,
    BABYID varchar,
    BABYRECOVERY varchar,
    BIRTHASPHYXIA varchar,
    BIRTHBREATH varchar,
    BIRTHMODE varchar,
    BIRTHTYPE varchar,
    BIRTHTYPE2 varchar,
    BIRTHWEEK varchar,
    BIRTHWEIGHT integer,
    BIRTHWERE integer,
    CATFACEKIND varchar,
    CHILDBIRTHID varchar,
    COMMONLYCIRCS varchar,
    COMPLICATIONS varchar,
    DEATHCAUSE varchar,
    DEATHDATE timestamp,
    DEFORMITY varchar,
    EAR varchar,
    EFFECT varchar,
    ELSEBIRTHMODE varchar,
    ELSECHECK varchar,
    ESPECIALLYANNAL varchar,
    EYE varchar,
    FETALMEMBRANEBREAKTIME varchar,
    GENITALIA varchar,
    HEADDEGREE varchar,
    HEADSIZE varchar,
    HEART varchar,
    HEMATOMA varchar,
    HEMATOMAPOSITION varchar,
    HEMATOMASIZE integer,
    HILUM varchar,
    ISINOCULATION varchar,
    ISOILBATH varchar,
    ISSUCK varchar,
    ISWARM varchar,
    LIMB varchar,
    LIVER varchar,
    LUNG varchar,
    MOUTH varchar,
    NOSE varchar,
    OUTHOSPITALCHECK varchar,
    OUTHOSPITALDATE timestamp,
    OUTWEIGHT integer,
    PREGNANCIES integer,
    PREGNANCYCOMPLICATIONS varchar,
    PREGNANCYCOMPSOTHERRESON varchar,
    SERUMREACTION varchar,
    SEX varchar,
    SIGNATURE0 varchar,
    SIGNATURE1 varchar,
    SIGNATURE2 varchar,
    SIGNATURE3 varchar,
    SKIN varchar,
    SPECIALCIRCUMSTANCES varchar,
    SPLEEN varchar,
    SUGGEST varchar,
    THEFINALDIAGNOSIS varchar,
    TURNHOSPITALDATE timestamp,
    TURNWHERE varchar,
    UMBILICALCORDSTATE varchar,
    UMBILICALCORDWEIGHT integer
);

DROP TABLE IF EXISTS DR_BIRTHPROCESSOBSERVATIONRECORD CASCADE;
CREATE TABLE DR_BIRTHPROCESSOBSERVATIONRECORD (
    BIRTHPROCESSID integer,
    BIRTHREGISTRATION varchar,
    BLOODPRESSURE varchar,
    CAUL varchar,
    CERVICAL varchar,
    CERVICALDILATATION varchar,
    CONTRACTIONINTERVAL varchar,
    CONTRACTIONSUSTAINED varchar,
    FETALHEART integer,
    FETALPOSITION varchar,
    OBSERVETIME timestamp,
    PRESENTATIONHEIGHT varchar,
    PRESENTATIONPART varchar,
    SCRUTATOR varchar,
    TREATMENT varchar,
    UTERINECONTRACTION varchar
);

DROP TABLE IF EXISTS DR_CHILDBIRTHBABYCHECKLIST CASCADE;
CREATE TABLE DR_CHILDBIRTHBABYCHECKLIST (
    ANNALDATE timestamp,
    ANNALMAN varchar,
    BREATHING integer,
    CHECKID varchar,
    CHECKMINUTES integer,
    CHILDBIRTHID varchar,
    HEARTRATE integer,
    MUSCLETENSION integer,
    SKINCOLOR integer,
    STIMULATIONREACTIONS integer,
    TOTALSCORE integer
);

DROP TABLE IF EXISTS DR_DELIVERYRECORD CASCADE;
CREATE TABLE DR_DELIVERYRECORD (
    AFTERLKPDIAGNOSE varchar,
    ALLTIME varchar,
    AMNIOTICFFLUIDPROPERTIES varchar,
    AMNIOTICFLUIDELSE varchar,
    AMNIOTICFLUIDPROPERTIES varchar,
    AMNIOTICFLUIDQUANTITY integer,
    AMNIOTICFLUIDTOTALWEIGHT varchar,
    AMNIOTICFLUIDTURBIDITYLEVEL varchar,
    AMNIOTICMEMBRANESDEFECT integer,
    AMNIOTICMEMBRANESOTHER varchar,
    ANNALDATE timestamp,
    ANNALMAN varchar,
    AUDITDATE timestamp,
    AUDITID varchar,
    AUDITMAN varchar,
    AUDITSTATE varchar,
    BIRTHPERSON varchar,
    BLOODPIPE varchar,
    BLOODPIPEELSE varchar,
    CAULBREAKDATE timestamp,
    CAULBREAKMODE varchar,
    CERVICALDEPTH integer,
    CERVICALELSE varchar,
    CERVICALPOINT varchar,
    CERVICALTRAITS varchar,
    CHILDBIRTHID varchar,
    CURRENTINHOSMARK integer,
    CUTTINGBLOODLOSS integer,
    DELIVERYORDER integer,
    FETALCHILDBIRTHTIME timestamp,
    FETALCHILDBIRTHWAY varchar,
    FIRSTTIME varchar,
    GUIDEPERSON varchar,
    LINDICATIONS varchar,
    LONGNESS integer,
    MOTHBH varchar,
    NURSE varchar,
    PALACEDATE timestamp,
    PERINEALELSE varchar,
    PERINEALSIZE varchar,
    PERINEALTRAITS varchar,
    PERINEALTRAITS2 varchar,
    PLACENTACHILDBIRTHTIME timestamp,
    PLACENTAESPECIALLYCIRCS varchar,
    PLACENTAINTEGRITY varchar,
    PLACENTASIZE varchar,
    PLACENTATHICKNESS integer,
    PLACENTAWAY varchar,
    PLACENTAWEIGHT integer,
    PRIMARYDIAGNOSIS varchar,
    PRODUCEDATE timestamp,
    RAOGENGWEEKS integer,
    RAOGENGWEEKS2 integer,
    RAOGENGWEEKS3 integer,
    RAOGENGWEEKS4 integer,
    REASON varchar,
    REMARK varchar,
    SECONDTIME varchar,
    SIGNATURE1 varchar,
    SIZEWIDTH integer,
    SURGERYELSE varchar,
    SURGERYTYPE varchar,
    SUTUREPINNUMBER integer,
    SUTURESITUATION varchar,
    SYMPTOMSSET varchar,
    SYMPTOMSSETELSE varchar,
    THIRDTIME varchar,
    TIREMEMBRANEINTEGRITY varchar,
    TIREORIENTATION varchar,
    TURBIDITYLEVEL varchar,
    UMBILICALCORDCIRCS varchar,
    UMBILICALCORDLENGTH integer,
    UMBILICALFOUR varchar,
    VAGINALBLOODLOSS integer,
    WAYOFBIRTH varchar
);

DROP TABLE IF EXISTS DR_FIRSTVISITRECORD CASCADE;
CREATE TABLE DR_FIRSTVISITRECORD (
    ATTIMES integer,
    ANIMALHEAT numeric,
    ANUSCUNTINSPECT varchar,
    BIRTHREGISTRATION varchar,
    BLOODPRESSURE varchar,
    CAUL varchar,
    CERVICAL varchar,
    CERVICALDILATATION varchar,
    CONTRACTIONTIME timestamp,
    FETALHEART integer,
    FETALPOSITION varchar,
    FETALWEIGHT integer,
    FETALYIELDFREQUENCY varchar,
    FIRSTVISITTIME timestamp,
    PRESENTATIONHEIGHT varchar,
    PRESENTATIONPART varchar,
    PULSE integer,
    RUPTUREOFMEMBRANESTIME timestamp,
    SCRUTATOR varchar,
    UTERINECONTRACTION varchar
);

DROP TABLE IF EXISTS D_BALANCE_MODE CASCADE;
CREATE TABLE D_BALANCE_MODE (
    ORDERID varchar,
    CODENO varchar,
    BALANCEMODE varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    SPELLNO varchar
);

DROP TABLE IF EXISTS D_CHARGE_REPORT CASCADE;
CREATE TABLE D_CHARGE_REPORT (
    ORDERID varchar,
    EXECOFFICENAME varchar,
    OLDORDERID varchar,
    STARTDETAILACCOUNTID varchar,
    ENDDETAILACCOUNTID varchar,
    STARTTIME timestamp,
    ENDTIME timestamp,
    OVERTYPETIMES numeric,
    OPERATORID varchar
);

DROP TABLE IF EXISTS D_CLINICBALANCE CASCADE;
CREATE TABLE D_CLINICBALANCE (
    CLINICBALANCEID varchar,
    DIAGNOSEID varchar,
    SICKTYPEID varchar,
    INVOICEID varchar,
    BALANCEMODE varchar,
    MONEY numeric,
    CANCELMARK integer,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    ISSTOREDCARD integer,
    REMARKS varchar
);

DROP TABLE IF EXISTS D_CLINICCASH CASCADE;
CREATE TABLE D_CLINICCASH (
    OPERATEDATE timestamp,
    BALANCEMONEY numeric,
    OPERATETIME timestamp,
    CHECKTIME timestamp,
    ISBALANCE integer,
    OPERATORID varchar,
    OFFICETYPE varchar,
    BALANCETIME timestamp
);

DROP TABLE IF EXISTS D_CLINICCASHCOLLECT CASCADE;
CREATE TABLE D_CLINICCASHCOLLECT (
    ADDUPBALANCE numeric,
    ADVANCE numeric,
    BALANCE numeric,
    COLLECTNO varchar,
    HANDINMONEY numeric,
    INCOMECASH numeric,
    INCOMECHECK numeric,
    INCOMEPOS numeric,
    INCOMETOTAL numeric,
    OPERATETIME timestamp,
    OPERATORID varchar,
    TURNINMONEY numeric,
    STARTTIME timestamp,
    ENDTIME timestamp
);

DROP TABLE IF EXISTS D_CLINICRETURNLEECHDOMAPPLY CASCADE;
CREATE TABLE D_CLINICRETURNLEECHDOMAPPLY (
    APPLYID varchar,
    CLINICRECIPEID varchar,
    DETAILACCOUNTID varchar,
    DIAGNOSEID varchar,
    EXISTINGAMOUNT integer,
    LEECHDOMNO varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    SERIALNO integer
);

DROP TABLE IF EXISTS D_DETAIL_ACCOUNT CASCADE;
CREATE TABLE D_DETAIL_ACCOUNT (
    DETAILACCOUNTID varchar,
    INVOICEID varchar,
    ITEMID varchar,
    AMOUNT numeric,
    MONEY numeric,
    DIAGNOSEID varchar,
    UNITPRICE numeric,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    OVERTYPE numeric,
    SELFMONEY numeric,
    REGISTERID varchar,
    CARDID varchar,
    EXECOFFICEID varchar,
    BALANCEMARK varchar,
    OPERATEORDERID varchar,
    UNITECODE varchar,
    BALANCEMODE varchar,
    CANCELMARK numeric,
    REGISTEROFFICEID varchar,
    DOCTORID varchar,
    SICKTYPEID varchar,
    MEDICARETYPE varchar,
    ESCAPECHARGEMARK integer,
    ACCOUNTDEFRAY numeric,
    DISCOUNTDEFRAY numeric,
    CASHDEFRAY numeric,
    ACCOUNTBALANCE numeric,
    BILLFEE numeric,
    OLDAMOUNT numeric,
    ECIPENUM varchar,
    CLINICRECIPEID varchar,
    CODENO varchar,
    INVOICEIDFLAG integer,
    INVOICEIDIS smallint,
    SORTID integer,
    TRANSNUMBER varchar,
    UPLOADTIME varchar,
    BALANCESTATE integer,
    BALANCEDATE timestamp,
    BALANCEOPERATOR varchar,
    INVOICEDATE timestamp,
    INVOICEOPERATOR varchar,
    UNITCODE varchar,
    LEECHDOMNO varchar,
    OPERATORNAME varchar,
    INHOSID varchar
);

DROP TABLE IF EXISTS D_DETAIL_ACCOUNT_HANG CASCADE;
CREATE TABLE D_DETAIL_ACCOUNT_HANG (
    DETAILACCOUNTID varchar,
    INVOICEID varchar,
    REGISTERID varchar,
    CARDID varchar,
    ITEMID varchar,
    UNITECODE varchar,
    REGISTEROFFICEID varchar,
    DOCTORID varchar,
    EXECOFFICEID varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    MONEY numeric,
    BILLFEE numeric,
    OPERATEDATE timestamp,
    BALANCEMODE varchar,
    BALANCEMARK varchar,
    OPERATEORDERID varchar,
    OPERATORID varchar,
    ACCOUNTDEFRAY numeric,
    DISCOUNTDEFRAY numeric,
    CASHDEFRAY numeric,
    DIAGNOSEID varchar,
    HANGID varchar,
    HANGTIME timestamp,
    HANGITEMID varchar,
    CANCELMARK varchar,
    ECIPENUM varchar,
    SELFMONEY numeric,
    OVERTYPE integer,
    SICKTYPEID varchar
);

DROP TABLE IF EXISTS D_ECIPE_DETAIL CASCADE;
CREATE TABLE D_ECIPE_DETAIL (
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    LEECHDOMAMOUNT numeric,
    DRUGSTORENAME varchar,
    DRUGSTOREID varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    OPERATEDATE timestamp,
    CANCELMARK integer,
    ORDERID varchar,
    SERIALNO integer
);

DROP TABLE IF EXISTS D_ECIPE_MEDICINE CASCADE;
CREATE TABLE D_ECIPE_MEDICINE (
    ORDERID varchar,
    DETAILACCOUNTID varchar,
    DIAGNOSEID varchar,
    LEECHDOMNO varchar,
    AMOUNT numeric,
    EXISTINGAMOUNT numeric,
    UNITPRICE numeric,
    TOTALMONEY numeric,
    DOSAGE numeric,
    DOSE numeric,
    REGISTEROFFICEID varchar,
    DOCTORID varchar,
    STOREROOMID varchar,
    SENDLEECHDOMPHARMACYID varchar,
    ECIPENUM varchar,
    SERIALNO integer,
    MEDICARETYPE varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    OLDOPERATOR varchar,
    OLDORDERID varchar,
    CANCELMARK integer,
    SENDLEECHDOMMARK integer,
    GIVELEECHDOMTIME timestamp,
    GIVELEECHDOMWORKER varchar,
    TRANSNUMBER varchar,
    UPLOADTIME timestamp,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    BILLOFOFFICEID varchar,
    LEECHDOMSTATE numeric,
    EXITAMOUNT varchar
);

DROP TABLE IF EXISTS D_ECIPE_MEDICINE_HANG CASCADE;
CREATE TABLE D_ECIPE_MEDICINE_HANG (
    ORDERID varchar,
    LEECHDOMNO varchar,
    DIAGNOSEID varchar,
    AMOUNT numeric,
    UNITPRICE numeric,
    TOTALMONEY numeric,
    REGISTEROFFICEID varchar,
    DOCTORID varchar,
    OPERATEDATE timestamp,
    STOREROOMID varchar,
    DOSAGE numeric,
    OPERATORID varchar,
    CANCELMARK integer,
    HANGTIME timestamp,
    HANGITEMID varchar,
    DETAILACCOUNTID varchar,
    SENDLEECHDOMMARK integer,
    ECIPENUM varchar,
    HANGID varchar
);

DROP TABLE IF EXISTS D_GATHERING_DETAIL CASCADE;
CREATE TABLE D_GATHERING_DETAIL (
    GATHERINGID varchar,
    ITEM varchar,
    PAYMENTMONEY numeric,
    INFACTMONEY numeric,
    HANGMONEY numeric,
    PAYMENTRETURN numeric,
    INFACTRETURN numeric,
    PERSONMONEY numeric,
    PLANMONEY numeric,
    OPERATORID varchar
);

DROP TABLE IF EXISTS D_GATHERING_INVOICEUSEDETAIL CASCADE;
CREATE TABLE D_GATHERING_INVOICEUSEDETAIL (
    CURRENTINVOICE varchar,
    GATHERINGID varchar,
    ID integer,
    MONEY numeric,
    OPERATETYPE varchar,
    OPERATORID varchar,
    QUONDAMINVOICE varchar,
    SUMMARY varchar,
    ACTUALMONEY numeric
);

DROP TABLE IF EXISTS D_GATHERING_MASTER CASCADE;
CREATE TABLE D_GATHERING_MASTER (
    DIAGNOSISMONEY numeric,
    ENDDATE timestamp,
    ENDINVOICE varchar,
    GATHERINGID varchar,
    HANGMONEY numeric,
    INFACTMONEY numeric,
    INVOICECOUNT integer,
    INVOICESEGMENT varchar,
    NULLITYCOUNT integer,
    NULLITYINVOICE varchar,
    NULLITYMONEY numeric,
    NULLITYPAYMENT numeric,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    PAYMENTMONEY numeric,
    PERSONMONEY numeric,
    PLANMONEY numeric,
    POSHANG numeric,
    POSMONEY numeric,
    POSPAYMENT numeric,
    REBATEMONEY numeric,
    REGISTERMONEY numeric,
    REJECTCOUNT integer,
    REPRINTCOUNT integer,
    RETURNCOUNT integer,
    RETURNINVOICE varchar,
    RETURNMONEY numeric,
    RETURNPAYMENT numeric,
    STARTDATE timestamp,
    STARTINVOICE varchar,
    STUFFMONEY numeric,
    SUBJOINHANG numeric,
    SUBJOINMONEY numeric,
    SUBJOINPAYMENT numeric,
    CARDPAY numeric,
    NOPRINTMONEY numeric,
    NOPRINTSELFMONEY numeric,
    CHRONICPLAN numeric,
    BESPEAKMONEY numeric
);

DROP TABLE IF EXISTS D_GROUPDATA CASCADE;
CREATE TABLE D_GROUPDATA (
    BUILDDATE timestamp,
    REM varchar,
    ITEMNAME varchar
);

DROP TABLE IF EXISTS D_GROUPDETAIL CASCADE;
CREATE TABLE D_GROUPDETAIL (
    ITEMNAME varchar,
    DOCTORID varchar,
    INDATE timestamp,
    OUTDATE timestamp
);

DROP TABLE IF EXISTS D_SICKTYPE CASCADE;
CREATE TABLE D_SICKTYPE (
    SICKTYPEID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    SICKTYPE varchar
);

DROP TABLE IF EXISTS EMR_MARKINGSTANDARD CASCADE;
CREATE TABLE EMR_MARKINGSTANDARD (
    CONTENT varchar,
    ISINDIVIDUALVETO integer,
    SCORE numeric,
    SCOREEXPLAIN varchar,
    SCOREUNITS varchar,
    STANDARDID varchar,
    STANDARDINDEX integer,
    STENCILID varchar,
    VETOTYPE varchar
);

DROP TABLE IF EXISTS EMR_QUALITYGRADINGSTENCIL CASCADE;
CREATE TABLE EMR_QUALITYGRADINGSTENCIL (
    BASICREQUIREMENTS varchar,
    CREATETIME timestamp,
    CREATEUSER varchar,
    PROJECTINDEX integer,
    PROJECTNAME varchar,
    SCORE numeric,
    STENCILID varchar
);

DROP TABLE IF EXISTS EM_INDICATORS CASCADE;
CREATE TABLE EM_INDICATORS (
    CALCULATIONMODE varchar,
    CUSTOMCODE varchar,
    ICD varchar,
    INDICATORSCLASS varchar,
    INDICATORSCLASS1 varchar,
    INDICATORSID varchar,
    INDICATORSNAME varchar,
    INDICATORSTYPEID varchar,
    MEMO varchar
);

DROP TABLE IF EXISTS EM_INDICATORSTYPE CASCADE;
CREATE TABLE EM_INDICATORSTYPE (
    CUSTOMCODE varchar,
    INDICATORSTYPE varchar,
    INDICATORSTYPEID varchar,
    MEMO varchar
);

DROP TABLE IF EXISTS E_CA_IDIOGRAPHRECORD CASCADE;
CREATE TABLE E_CA_IDIOGRAPHRECORD (
    CAVALUE varchar,
    CERTSN varchar,
    IDIOGRAPHRECORDID varchar,
    REPORTTIMES varchar,
    CAID integer
);

DROP TABLE IF EXISTS E_CHECKREQUISITIONREPORT CASCADE;
CREATE TABLE E_CHECKREQUISITIONREPORT (
    BILLID varchar,
    CHECKTYPE varchar,
    FROMTYPE varchar,
    SUMMARYITEMID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    SUMMARY varchar,
    AMOUNT integer,
    EXECOFFICEID varchar,
    DIAGNOSEID varchar,
    REQUISITIONDOCTORID varchar,
    REQUISITIONTIME timestamp,
    DETAILACCOUNTID varchar,
    CHECKFLAG integer,
    CHECKITEMID varchar,
    CHECKITEM varchar,
    CHECKITEMNAME varchar,
    FILEPATH varchar,
    REPORTDOCTORID varchar,
    REPORTTIME timestamp,
    CHARGEFLAG integer,
    RESULTONE varchar,
    RESULTTWO varchar,
    MEDORDPARENTNO integer,
    MEDORDCHILDNO integer,
    CHECKONE varchar,
    CHECKTWO varchar,
    MEDORDDATE timestamp,
    FILENAME varchar,
    SCHEMETIME timestamp
);

DROP TABLE IF EXISTS E_CONSULTATION CASCADE;
CREATE TABLE E_CONSULTATION (
    CASEID varchar,
    CURRENTINHOSMARK integer,
    DOCTORID varchar,
    INHOSID varchar,
    PADRECORDNO varchar,
    CONSULTATIONDATE timestamp,
    MEMO varchar
);

DROP TABLE IF EXISTS E_ERPEPISTEMEROOM CASCADE;
CREATE TABLE E_ERPEPISTEMEROOM (
    AUDITINGDATE timestamp,
    AUDITINGOPERATORID varchar,
    CODENO varchar,
    CONTENT varchar,
    CREATOPERATORID varchar,
    CREATETIME timestamp,
    CUSTOMNO varchar,
    EPISTEMEID varchar,
    ISAUDITING integer,
    ISSTOP integer,
    LEAVEL integer,
    NODENAME varchar,
    OFFICEID varchar,
    PARENTNODEID varchar,
    PROJECTTYPE varchar,
    SPELLNO varchar,
    STROKENO varchar,
    TEMPNAME varchar,
    TEMPPATH varchar,
    TEMPTYPE varchar,
    UPDATETIME timestamp
);

DROP TABLE IF EXISTS E_GRADE CASCADE;
CREATE TABLE E_GRADE (
    AUTOMARK integer,
    GRADEID varchar,
    GRADENAME varchar,
    ISAUTO integer,
    ISOMONOMIALVERRULE integer,
    PHASE varchar,
    SOURCE integer
);

DROP TABLE IF EXISTS E_GRADEMEDRECTYPE CASCADE;
CREATE TABLE E_GRADEMEDRECTYPE (
    GRADEID varchar,
    MEDRECID varchar
);

DROP TABLE IF EXISTS E_IDIOGRAPHRECORD CASCADE;
CREATE TABLE E_IDIOGRAPHRECORD (
    IDIOGRAPHDATE timestamp,
    IDIOGRAPHDOCTORID varchar,
    IDIOGRAPHRECORDID varchar,
    ISEFFECTIVE integer,
    PADRECORDNO varchar
);

DROP TABLE IF EXISTS E_KNOWLEDGECODE CASCADE;
CREATE TABLE E_KNOWLEDGECODE (
    CODENO varchar,
    CUSTOMNO varchar,
    FILENAME varchar,
    KEYCONTENT varchar,
    KEYSTRING varchar,
    KEYTYPE varchar,
    OFFICEID varchar,
    OWNERID varchar,
    OWNERTYPE varchar,
    SPELLNO varchar
);

DROP TABLE IF EXISTS E_MESSAGE CASCADE;
CREATE TABLE E_MESSAGE (
    CONTENT varchar,
    FROMER varchar,
    ISREADED varchar,
    MESSAGEID varchar,
    RECEIVER varchar,
    RECONTENT varchar,
    RESENDTIME timestamp,
    SENDTIME timestamp,
    ID varchar
);

DROP TABLE IF EXISTS E_MSGTEMPLATE CASCADE;
CREATE TABLE E_MSGTEMPLATE (
    CODENO varchar,
    CONTENT varchar,
    OWER varchar,
    SPELLNO varchar,
    STROKENO varchar,
    TEMPLATEID varchar
);

DROP TABLE IF EXISTS E_NEWPADCONTROLTYPE CASCADE;
CREATE TABLE E_NEWPADCONTROLTYPE (
    ISAUDIT integer,
    ISCYCLE varchar,
    ISINVOCATION integer,
    KEYWORDS varchar,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    PADCONTROLDATE varchar,
    PADCONTROLID varchar,
    PADCONTROLMEDRECTYPE varchar,
    PADCONTROLRELATIONSHIP varchar,
    PADCONTROLTIME integer,
    PADNAMEID varchar
);

DROP TABLE IF EXISTS E_NEWPADQUALITYCTRL_DETAIL CASCADE;
CREATE TABLE E_NEWPADQUALITYCTRL_DETAIL (
    ASKMEGBY varchar,
    ASKMEGDATE timestamp,
    CHECKDATE timestamp,
    CHECKDOCTORID varchar,
    CHECKEDBY varchar,
    ERPADRECORDID varchar,
    MSGSTATUS integer,
    PADNAMEID varchar,
    QDETAILID varchar,
    QESTIONLEAVEL varchar,
    QRECORDID varchar,
    QUESTIONCONTENT varchar,
    QUESTIONLINEINDEX integer,
    QUESTIONMSGID varchar,
    QUESTIONMSGNAME varchar,
    QUESTIONTYPE varchar
);

DROP TABLE IF EXISTS E_NEWPADQUALITYCTRL_RECORD CASCADE;
CREATE TABLE E_NEWPADQUALITYCTRL_RECORD (
    CHARGEDOCTORID varchar,
    CHECKESTATUS integer,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    ENTERHOSOFFICEID varchar,
    INHOSID varchar,
    INHOSOFFICEID varchar,
    INHOSTIMES integer,
    QRECORDID varchar,
    VISITTIMES integer
);

DROP TABLE IF EXISTS E_NEWPATIENTPADCONTROL CASCADE;
CREATE TABLE E_NEWPATIENTPADCONTROL (
    COMPLETETIME timestamp,
    CURRENTINHOSMARK integer,
    INHOSID varchar,
    INHOSTIMES integer,
    ISCOMPLETE integer,
    PADCONTROLRECORDID varchar,
    PADNAMEID varchar,
    STARTTIME timestamp
);

DROP TABLE IF EXISTS E_OFFICEDAYREP_MAININFO CASCADE;
CREATE TABLE E_OFFICEDAYREP_MAININFO (
    OFFICEID varchar,
    RPTDATETIME timestamp,
    INHOSID varchar,
    INHOSTIMES varchar,
    PATIENTNAME varchar,
    OFFICEBEDID varchar,
    OUTORINSTATUS integer,
    SEX varchar,
    OPERATORID varchar,
    TRANSOFFICEID varchar,
    TRANSOFFICE varchar
);

DROP TABLE IF EXISTS E_PADCONTROLTYPE CASCADE;
CREATE TABLE E_PADCONTROLTYPE (
    PADCONTROLID varchar,
    PADCONTROLOBJECT varchar,
    PADCONTROLTIME integer,
    PADCONTROLTYPE varchar,
    PADCONTROLUNIT varchar,
    PADNAMEID varchar,
    REMARK varchar
);

DROP TABLE IF EXISTS E_PADIDIOGRAPH CASCADE;
CREATE TABLE E_PADIDIOGRAPH (
    IDIOGRAPHPICTURE bytea,
    ISENABLED integer,
    OPERADATE timestamp,
    OPERATORID varchar,
    USERID varchar
);

DROP TABLE IF EXISTS E_PADNODE CASCADE;
CREATE TABLE E_PADNODE (
    NODEID varchar,
    NODENAME varchar,
    NODETYPE varchar,
    APPLYITEM varchar,
    ALLOWNULL integer,
    ALLOWUSE integer,
    OPERATORID varchar,
    OPERATORDATE timestamp
);

DROP TABLE IF EXISTS E_PADNODECONTENT CASCADE;
CREATE TABLE E_PADNODECONTENT (
    EPADNODEID varchar,
    EPADNODENAME varchar,
    EPADNODECONTENT varchar,
    EPADTYPE varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATORID varchar,
    OPERATORDATE timestamp
);

DROP TABLE IF EXISTS E_PADQUALITYCTRL_DETAIL CASCADE;
CREATE TABLE E_PADQUALITYCTRL_DETAIL (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    INHOSTIMES integer,
    DIAGNOSEID varchar,
    VISITTIMES varchar,
    ENTERHOSOFFICEID varchar,
    INHOSOFFICEID varchar,
    CHARGEDOCTOR varchar,
    CLINICDOCTOR varchar,
    QUESTIONTYPE varchar,
    QUESTIONMSGID varchar,
    QUESTIONMSGNAME varchar,
    ISSUEDBY varchar,
    ISSUEDDATE timestamp,
    MSGSTATUS varchar,
    ASKMEGDATE timestamp,
    QESTIONLEAVEL varchar,
    QUESTIONCONTENT varchar
);

DROP TABLE IF EXISTS E_PADQUESTION_MESG CASCADE;
CREATE TABLE E_PADQUESTION_MESG (
    QUESTIONMSGID varchar,
    QUESTIONTYPEID varchar,
    QUESTIONMSGNAME varchar,
    SCORE numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS E_PADQUESTION_TYPE CASCADE;
CREATE TABLE E_PADQUESTION_TYPE (
    QUESTIONTYPEID varchar,
    QUESTIONTYPE varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS E_PADRECORD_LEND CASCADE;
CREATE TABLE E_PADRECORD_LEND (
    APPLYTIME timestamp,
    INHOSID varchar,
    INHOSTIMES integer,
    LENDDOCTORID varchar,
    LENDOFFICEID varchar,
    LENDTIME timestamp,
    OPERATORID varchar,
    OVERTIME timestamp,
    REMARK varchar,
    STATE integer
);

DROP TABLE IF EXISTS E_PADRECORD_TRANS CASCADE;
CREATE TABLE E_PADRECORD_TRANS (
    CURRENTINHOSMARK integer,
    DEALTIME timestamp,
    INDOCTORID varchar,
    INHOSID varchar,
    INHOSTIMES integer,
    INOFFICEID varchar,
    OPERATORID varchar,
    OUTDOCTORID varchar,
    OUTOFFICEID varchar,
    PADRECORDTRANSID varchar
);

DROP TABLE IF EXISTS E_PADRULE CASCADE;
CREATE TABLE E_PADRULE (
    AIMELEMENTNAME varchar,
    KEYWORD varchar,
    PADRULETYPEID varchar
);

DROP TABLE IF EXISTS E_PADRULETYPE CASCADE;
CREATE TABLE E_PADRULETYPE (
    ELEMENTNAME varchar,
    KEYWORD varchar,
    PADRULETYPEID varchar,
    PADTYPEID varchar
);

DROP TABLE IF EXISTS E_PADTEMPLATE CASCADE;
CREATE TABLE E_PADTEMPLATE (
    COMMENTARY varchar,
    FILENAME varchar,
    FILEPATH varchar,
    OWNERID varchar,
    PADNAMEID varchar,
    PADOFFICEID varchar,
    TEMPLATEID varchar,
    TEMPLATENAME varchar,
    TEMPLATETYPE varchar,
    APPOPERATORID varchar,
    APPTIME timestamp,
    STATUS integer,
    AUDITOPERATOR varchar,
    AUDITTIME timestamp,
    AUDITOPINION varchar
);

DROP TABLE IF EXISTS E_PADTYPE CASCADE;
CREATE TABLE E_PADTYPE (
    PADNAME varchar,
    ALLOWMANYPAD integer,
    PADNAMEID varchar,
    PADNAMEORDER integer,
    PADTYPEID varchar,
    PADWRITER varchar,
    REMARK varchar,
    TYPE varchar,
    ISFIXED integer,
    PADCONTROLTYPE varchar
);

DROP TABLE IF EXISTS E_PATHOLOGICALFIRSTPAGE CASCADE;
CREATE TABLE E_PATHOLOGICALFIRSTPAGE (
    INHOSID varchar,
    CASEID varchar,
    CURRENTINHOSMARK integer,
    CHARGETYPEID varchar,
    CTNO varchar,
    PHOTOGRAPHNO varchar,
    DIENO varchar,
    LEAVEHOSDATE timestamp,
    LEAVEOFFICE varchar,
    LEAVEDISEASEOFFICE varchar,
    INHOSDAYS integer,
    CLINICDIAGNOSE varchar,
    CLINICDIAGNOSENO varchar,
    INHOSSCENE varchar,
    INHOSDIAGNOSE varchar,
    INHOSDIAGNOSENO varchar,
    INHOSDIAGNOSEDATE timestamp,
    HERDOCDIAGNOSE varchar,
    SEMIOTICS varchar,
    LEAVEHOSDIAGNOSE_0 varchar,
    LEAVEHOSSCENE_0 varchar,
    ICD_10CODE_0 varchar,
    STARCODE_0 varchar,
    LEAVEHOSDIAGNOSE_1 varchar,
    LEAVEHOSSCENE_1 varchar,
    ICD_10CODE_1 varchar,
    STARCODE_1 varchar,
    LEAVEHOSDIAGNOSE_2 varchar,
    LEAVEHOSSCENE_2 varchar,
    ICD_10CODE_2 varchar,
    STARCODE_2 varchar,
    LEAVEHOSDIAGNOSE_3 varchar,
    LEAVEHOSSCENE_3 varchar,
    ICD_10CODE_3 varchar,
    STARCODE_3 varchar,
    LEAVEHOSDIAGNOSE_4 varchar,
    LEAVEHOSSCENE_4 varchar,
    ICD_10CODE_4 varchar,
    STARCODE_4 varchar,
    LEAVEHOSDIAGNOSE_5 varchar,
    LEAVEHOSSCENE_5 varchar,
    ICD_10CODE_5 varchar,
    STARCODE_5 varchar,
    LEAVEHOSDIAGNOSE_6 varchar,
    LEAVEHOSSCENE_6 varchar,
    ICD_10CODE_6 varchar,
    STARCODE_6 varchar,
    LEAVEHOSDIAGNOSE_7 varchar,
    LEAVEHOSSCENE_7 varchar,
    ICD_10CODE_7 varchar,
    STARCODE_7 varchar,
    LEAVEHOSDIAGNOSE_8 varchar,
    LEAVEHOSSCENE_8 varchar,
    ICD_10CODE_8 varchar,
    STARCODE_8 varchar,
    SYNDROME_0 varchar,
    SYNDROME_1 varchar,
    SYNDROME_2 varchar,
    SYNDROME_3 varchar,
    SYNDROME_4 varchar,
    PATHOLOGYNO varchar,
    PATHOLOGYDIAGNOSENO varchar,
    PATHOLOGYDIAGNODE varchar,
    OUTERFACTOR varchar,
    MEDEXCITABLE varchar,
    HBSAG varchar,
    HCV_AB varchar,
    HIV_AB varchar,
    ACCORDCLIOUT varchar,
    ACCORDINOUT varchar,
    ACCORDOPERABEGINEND varchar,
    ACCORDCLIPATH varchar,
    ACCORDRADPATH varchar,
    OPSHANDLENO_0 varchar,
    OPSDATE_0 timestamp,
    OPSHANDLENAME_0 varchar,
    OPSDOCTOR_0 varchar,
    FIRSTASSISTANT_0 varchar,
    SECONDASSISTANT_0 varchar,
    NARCOSISWAY_0 varchar,
    CUT_0 varchar,
    CLOSEUP_0 varchar,
    NARCOSISDOCTOR_0 varchar,
    OPSHANDLENO_1 varchar,
    OPSDATE_1 timestamp,
    OPSHANDLENAME_1 varchar,
    OPSDOCTOR_1 varchar,
    FIRSTASSISTANT_1 varchar,
    SECONDASSISTANT_1 varchar,
    NARCOSISWAY_1 varchar,
    CUT_1 varchar,
    CLOSEUP_1 varchar,
    NARCOSISDOCTOR_1 varchar,
    OPSHANDLENO_2 varchar,
    OPSDATE_2 timestamp,
    OPSHANDLENAME_2 varchar,
    OPSDOCTOR_2 varchar,
    FIRSTASSISTANT_2 varchar,
    SECONDASSISTANT_2 varchar,
    NARCOSISWAY_2 varchar,
    CUT_2 varchar,
    CLOSEUP_2 varchar,
    NARCOSISDOCTOR_2 varchar,
    OPSHANDLENO_3 varchar,
    OPSDATE_3 timestamp,
    OPSHANDLENAME_3 varchar,
    OPSDOCTOR_3 varchar,
    FIRSTASSISTANT_3 varchar,
    SECONDASSISTANT_3 varchar,
    NARCOSISWAY_3 varchar,
    CUT_3 varchar,
    CLOSEUP_3 varchar,
    NARCOSISDOCTOR_3 varchar,
    OPSHANDLENO_4 varchar,
    OPSDATE_4 timestamp,
    OPSHANDLENAME_4 varchar,
    OPSDOCTOR_4 varchar,
    FIRSTASSISTANT_4 varchar,
    SECONDASSISTANT_4 varchar,
    NARCOSISWAY_4 varchar,
    CUT_4 varchar,
    CLOSEUP_4 varchar,
    NARCOSISDOCTOR_4 varchar,
    AUTOPSY varchar,
    ACCORDFIRSTOPS varchar,
    SALVECOUNT integer,
    SUCCESCOUNT integer,
    WITHDIAGNOSE varchar,
    LIMITWITHDIAGNOSE varchar,
    TRANSBLOODTYPE varchar,
    TRANSBLOODREFLECT varchar,
    RH varchar,
    REDCELL varchar,
    BLOODPLATELET varchar,
    BLOODPLASMA varchar,
    WHOLEBLOOD varchar,
    BLOODOTHER varchar,
    OFFICEDIRECTOR varchar,
    INHOSDOCTOR varchar,
    STUDYDOCTOR varchar,
    CODINGMAN varchar,
    GRADUATEPRACTICEDOCTOR varchar,
    PRACTICEDOCTOR varchar,
    QUALITYDOCTOR varchar,
    QUALITYNURSE varchar,
    DIRCASSIDOCTOR varchar,
    QUALITYPATHOLOGICAL varchar,
    DEMOPATHOLOGICAL varchar,
    CLIHERDOCDIADIRILL varchar,
    CLIHERDOCDIADIRATTESTATION varchar,
    INHOSHERDOCDIADIRILL varchar,
    INHOSHERDOCDIADIRATTESTATION varchar,
    OUTHOSHERDOCDIADIRILL varchar,
    OUTHOSHERDOCDIADIRATTESTATION varchar,
    HERDOCBOTHILLNAME varchar,
    HERDOCBOTHILLSEMIOTICS varchar,
    HERDOCLAPSETO varchar,
    VERACITYARGUE varchar,
    VERACITYCURE varchar,
    VERACITYMED varchar,
    ACCORDCLIOUTHERDOC varchar,
    ACCORDINOUTHERDOC varchar,
    OPERATORID varchar,
    OPERATORDATETIME timestamp,
    ISPIGEONHOLE integer,
    PIGEONHOLEOPERATOR varchar,
    PIGEONHOLEDATE timestamp,
    ISOUTHOS integer,
    SUPERIORDOCTOR varchar,
    CHARGEBED numeric,
    CHARGENURSE numeric,
    CHARGEWESTMED numeric,
    CHARGEMIDMED numeric,
    CHARGECHINESEMED numeric,
    CHARGERADIA numeric,
    CHARGEASSAY numeric,
    CHARGEOXYGEN numeric,
    CHARGEBLOOD numeric,
    CHARGEDIAGNOSE numeric,
    CHARGEOPS numeric,
    CHARGEACCOUCHE numeric,
    CHARGECHECK numeric,
    CHARGENARCOSIS numeric,
    CHARGEBABA numeric,
    CHARGEACCOMPANYBED numeric,
    CHARGETREATMENT numeric,
    CHARGEOTHER numeric,
    STANDBY varchar,
    COMEHOSDOCTOR varchar,
    DIEDATE timestamp,
    DISEASEOFFICE varchar,
    TURNOFFICE varchar,
    ENTERHOSDATE timestamp,
    ENTEROFFICEDATE timestamp,
    ADDRESS varchar,
    ENTERHOSOFFICE varchar,
    CLINICDOCTOR varchar,
    DIEDCASE varchar,
    DIEDDATETIMEOFINHOS varchar,
    ORIGINOFLEAVEHOS varchar,
    CHARGEDOCTOR varchar,
    CHARGEDOCTORID varchar,
    INHOSDIAGNOSE_1 varchar,
    INHOSDIAGNOSE_2 varchar,
    INHOSDIAGNOSE_3 varchar,
    LEAVEOFFICEID varchar,
    OUTERFACTORICD varchar,
    FETUS integer,
    OPSDAYS_0 integer,
    OPSDAYS_1 integer,
    OPSDAYS_2 integer,
    OPSDAYS_3 integer,
    OPSDAYS_4 integer,
    CHARGETYPEIDID varchar,
    SZUNIT varchar,
    OPSTIMES varchar,
    CHARGETYPE varchar,
    LEAVEHOSMODE varchar,
    ISOTHERCURE varchar,
    CURETYPE varchar,
    SELFCHINESEMED varchar,
    ISAPPERSERIOUS varchar,
    STUDYCASE varchar,
    ENTERHOSMETHOD varchar,
    TURNDISEASEOFFICE varchar,
    DIEDIAGNOSE varchar,
    DIEDIAGNOSENO varchar,
    SALVEMETHOD varchar,
    INFUSIONEFFECT varchar,
    CLIHERDOCDIADIRILLCODE varchar,
    CLIHERDOCDIADIRILL_1 varchar,
    CLIHERDOCDIADIRILLCODE_1 varchar,
    CLIHERDOCDIADIRATTCODE varchar,
    CLIHERDOCDIADIRATT_1 varchar,
    CLIHERDOCDIADIRATTCODE_1 varchar,
    INHOSHERDOCDIADIRILLCODE varchar,
    INHOSHERDOCDIADIRILL_1 varchar,
    INHOSHERDOCDIADIRILLCODE_1 varchar,
    INHOSHERDOCDIADIRATTCODE varchar,
    INHOSHERDOCDIADIRATT_1 varchar,
    INHOSHERDOCDIADIRATTCODE_1 varchar,
    OUTHOSHERDOCDIADIRILLSCENE varchar,
    OUTHOSHERDOCDIADIRILLCODE varchar,
    OUTHOSHERDOCDIADIRATTSCENE varchar,
    OUTHOSHERDOCDIADIRATTCODE varchar,
    OUTHOSOTHERCHINADIAGNOS varchar,
    OUTHOSOTHERCHINADIAGNOSSCENE varchar,
    OUTHOSOTHERCHINADIAGNOSCODE varchar,
    ISMEDEXCITABLE varchar,
    MEDICALNICK varchar,
    HEALTHCARDNO varchar,
    INHOSCIRCS_0 varchar,
    INHOSCIRCS_1 varchar,
    INHOSCIRCS_2 varchar,
    INHOSCIRCS_3 varchar,
    INHOSCIRCS_4 varchar,
    INHOSCIRCS_5 varchar,
    INHOSCIRCS_6 varchar,
    INHOSCIRCS_7 varchar,
    INHOSCIRCS_8 varchar,
    ISHOSPLANAGAIN varchar,
    INHOSPURPOSE varchar,
    BEFOREHOS_DAYS integer,
    BEFOREHOS_HOURS integer,
    BEFOREHOS_MINUTES integer,
    AFTERHOS_DAYS integer,
    AFTERHOS_HOURS integer,
    AFTERHOS_MINUTES integer,
    QUALITYDATE timestamp,
    OPERATIONLEVEL_0 varchar,
    OPERATIONLEVEL_1 varchar,
    OPERATIONLEVEL_2 varchar,
    OPERATIONLEVEL_3 varchar,
    OPERATIONLEVEL_4 varchar,
    INHOSSCENCE_ZB varchar,
    INHOSSCENCE_ZZ varchar,
    INBHOSSCENCE_QT varchar,
    USECLINICPATHWAY varchar,
    ISUSEZYZDSB varchar,
    ISUSEZYZJ varchar,
    ISUSEZYZDJS varchar,
    ISBZSH varchar,
    BIRTHWEIGHT numeric,
    INHOSWEIGHT numeric,
    JIGUAN varchar,
    XZZ varchar,
    XZZTEL varchar,
    XZZPOSTCODE varchar,
    ZRNURSE varchar,
    LEAVEHOSDIAGNOSE_9 varchar,
    LEAVEHOSDIAGNOSE_10 varchar,
    LEAVEHOSDIAGNOSE_11 varchar,
    LEAVEHOSDIAGNOSE_12 varchar,
    LEAVEHOSDIAGNOSE_13 varchar,
    LEAVEHOSDIAGNOSE_14 varchar,
    LEAVEHOSDIAGNOSE_15 varchar,
    LEAVEHOSDIAGNOSE_16 varchar,
    LEAVEHOSDIAGNOSE_17 varchar,
    LEAVEHOSDIAGNOSE_18 varchar,
    LEAVEHOSDIAGNOSE_19 varchar,
    LEAVEHOSDIAGNOSE_20 varchar,
    LEAVEHOSDIAGNOSE_21 varchar,
    LEAVEHOSDIAGNOSE_22 varchar,
    LEAVEHOSDIAGNOSE_23 varchar,
    LEAVEHOSDIAGNOSE_24 varchar,
    INHOSCIRCS_9 varchar,
    INHOSCIRCS_10 varchar,
    INHOSCIRCS_11 varchar,
    INHOSCIRCS_12 varchar,
    INHOSCIRCS_13 varchar,
    INHOSCIRCS_14 varchar,
    INHOSCIRCS_15 varchar,
    INHOSCIRCS_16 varchar,
    INHOSCIRCS_17 varchar,
    INHOSCIRCS_18 varchar,
    INHOSCIRCS_19 varchar,
    INHOSCIRCS_20 varchar,
    INHOSCIRCS_21 varchar,
    INHOSCIRCS_22 varchar,
    INHOSCIRCS_23 varchar,
    INHOSCIRCS_24 varchar,
    LEAVEHOSSCENE_9 varchar,
    LEAVEHOSSCENE_10 varchar,
    LEAVEHOSSCENE_11 varchar,
    LEAVEHOSSCENE_12 varchar,
    LEAVEHOSSCENE_13 varchar,
    LEAVEHOSSCENE_14 varchar,
    LEAVEHOSSCENE_15 varchar,
    LEAVEHOSSCENE_16 varchar,
    LEAVEHOSSCENE_17 varchar,
    LEAVEHOSSCENE_18 varchar,
    LEAVEHOSSCENE_19 varchar,
    LEAVEHOSSCENE_20 varchar,
    LEAVEHOSSCENE_21 varchar,
    LEAVEHOSSCENE_22 varchar,
    LEAVEHOSSCENE_23 varchar,
    LEAVEHOSSCENE_24 varchar,
    ICD_10CODE_9 varchar,
    ICD_10CODE_10 varchar,
    ICD_10CODE_11 varchar,
    ICD_10CODE_12 varchar,
    ICD_10CODE_13 varchar,
    ICD_10CODE_14 varchar,
    ICD_10CODE_15 varchar,
    ICD_10CODE_16 varchar,
    ICD_10CODE_17 varchar,
    ICD_10CODE_18 varchar,
    ICD_10CODE_19 varchar,
    ICD_10CODE_20 varchar,
    ICD_10CODE_21 varchar,
    ICD_10CODE_22 varchar,
    ICD_10CODE_23 varchar,
    ICD_10CODE_24 varchar,
    STARCODE_9 varchar,
    STARCODE_10 varchar,
    STARCODE_11 varchar,
    STARCODE_12 varchar,
    STARCODE_13 varchar,
    STARCODE_14 varchar,
    STARCODE_15 varchar,
    STARCODE_16 varchar,
    STARCODE_17 varchar,
    STARCODE_18 varchar,
    STARCODE_19 varchar,
    STARCODE_20 varchar,
    STARCODE_21 varchar,
    STARCODE_22 varchar,
    STARCODE_23 varchar,
    STARCODE_24 varchar,
    BIRTHWEIGHT1 varchar,
    BIRTHWEIGHT2 varchar,
    BIRTHWEIGHT3 varchar,
    BIRTHWEIGHT4 varchar,
    ISPATH varchar,
    MONEY1 numeric,
    MONEY2 numeric,
    MONEY3 numeric,
    MONEY4 numeric,
    MONEY5 numeric,
    MONEY6 numeric,
    MONEY7 numeric,
    MONEY8 numeric,
    MONEY9 numeric,
    MONEY9_1 numeric,
    MONEY10_1 numeric,
    MONEY10_2 numeric,
    MONEY11 numeric,
    MONEY12 numeric,
    MONEY13 numeric,
    MONEY13_1 numeric,
    MONEY14 numeric,
    MONEY15 numeric,
    MONEY16 numeric,
    MONEY17 numeric,
    MONEY18 numeric,
    MONEY19 numeric,
    MONEY20 numeric,
    MONEY21 numeric,
    MONEY22 numeric,
    MONEY23 numeric,
    MONEY24 numeric
);

DROP TABLE IF EXISTS E_PATHOLOGICALFIRSTPAGE_THIRD CASCADE;
CREATE TABLE E_PATHOLOGICALFIRSTPAGE_THIRD (
    INHOSID varchar,
    CASEID varchar,
    CURRENTINHOSMARK integer,
    OPERATORDATETIME timestamp,
    OPERATOR varchar,
    ISLATROGENICPNEUMOTHORAX varchar,
    ISLATROGENICPENETRATING varchar,
    ISFALLINHOSPITAL varchar,
    FALLINHOSPITALDEGREE varchar,
    ISSURGICALPATHOLOGYCONDITION varchar,
    INTERVALDAYS integer,
    WEIGHTLEVEL varchar,
    OPSHANDLENO_0 varchar,
    OPSHANDLENO_1 varchar,
    OPSHANDLENO_2 varchar,
    OPSHANDLENO_3 varchar,
    OPSHANDLENO_4 varchar,
    OPSDATE_0 timestamp,
    OPSDATE_1 timestamp,
    OPSDATE_2 timestamp,
    OPSDATE_3 timestamp,
    OPSDATE_4 timestamp,
    OPSHANDLENAME_0 varchar,
    OPSHANDLENAME_1 varchar,
    OPSHANDLENAME_2 varchar,
    OPSHANDLENAME_3 varchar,
    OPSHANDLENAME_4 varchar,
    NARCOSISLEVLE_0 varchar,
    NARCOSISLEVLE_1 varchar,
    NARCOSISLEVLE_2 varchar,
    NARCOSISLEVLE_3 varchar,
    NARCOSISLEVLE_4 varchar,
    OPSLEVEL_1 varchar,
    OPSLEVEL_0 varchar,
    OPSLEVEL_2 varchar,
    OPSLEVEL_3 varchar,
    OPSLEVEL_4 varchar,
    OPSBACK_0 varchar,
    OPSBACK_1 varchar,
    OPSBACK_2 varchar,
    OPSBACK_3 varchar,
    OPSBACK_4 varchar,
    PERIOPERATIVEPERIOD_0 varchar,
    PERIOPERATIVEPERIOD_1 varchar,
    PERIOPERATIVEPERIOD_2 varchar,
    PERIOPERATIVEPERIOD_3 varchar,
    PERIOPERATIVEPERIOD_4 varchar,
    OPSFOREIGNBODY_0 varchar,
    OPSFOREIGNBODY_1 varchar,
    OPSFOREIGNBODY_2 varchar,
    OPSFOREIGNBODY_3 varchar,
    OPSFOREIGNBODY_4 varchar,
    ELECTIVE_0 varchar,
    ELECTIVE_1 varchar,
    ELECTIVE_2 varchar,
    ELECTIVE_3 varchar,
    ELECTIVE_4 varchar,
    ANTIBACTERIALDRUGS_0 varchar,
    ANTIBACTERIALDRUGS_1 varchar,
    ANTIBACTERIALDRUGS_2 varchar,
    ANTIBACTERIALDRUGS_3 varchar,
    ANTIBACTERIALDRUGS_4 varchar,
    ANTIBACTERIALDRUGSDAYS_0 integer,
    ANTIBACTERIALDRUGSDAYS_1 integer,
    ANTIBACTERIALDRUGSDAYS_2 integer,
    ANTIBACTERIALDRUGSDAYS_3 integer,
    ANTIBACTERIALDRUGSDAYS_4 integer,
    PREOPERATIVEDRUG_0 varchar,
    PREOPERATIVEDRUG_1 varchar,
    PREOPERATIVEDRUG_2 varchar,
    PREOPERATIVEDRUG_3 varchar,
    PREOPERATIVEDRUG_4 varchar
);

DROP TABLE IF EXISTS E_PATHOLOGICALMANAGE CASCADE;
CREATE TABLE E_PATHOLOGICALMANAGE (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    CASENUMBER varchar,
    LENDOPERATORID varchar,
    LENDTIME timestamp,
    GIVEBACKOPERATOR varchar,
    GIVEBACKTIME timestamp,
    LOSTOPERATORID varchar,
    LOSTTIME timestamp,
    LOSTCAUSE varchar,
    FINDOPERATORID varchar,
    FINDTIME timestamp,
    OPERATECHECKNO integer,
    OPERATETYPE integer,
    LENDPURPOSE varchar,
    COPYPURPOSE varchar,
    COPYOPERATORID varchar,
    COPYTIME timestamp,
    MARK varchar,
    OPERATORID varchar,
    ISTURE smallint,
    LOSTOPERATORNAME varchar
);

DROP TABLE IF EXISTS E_PATHOLOGICAL_INSTORAGE CASCADE;
CREATE TABLE E_PATHOLOGICAL_INSTORAGE (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    CASENUMBER varchar,
    ARCHIVES varchar,
    FRAME varchar,
    SURFACE varchar,
    FLOOR varchar,
    INSTORAGEOPTIME timestamp,
    INSTORAGEOPID varchar,
    INSTORAGEOPSHOW varchar,
    MARK varchar,
    STORAGEMARK integer
);

DROP TABLE IF EXISTS E_PATIENTPADCONTROL CASCADE;
CREATE TABLE E_PATIENTPADCONTROL (
    INHOSTIMES integer,
    ENDTIME timestamp,
    INHOSID varchar,
    PADNAMEID varchar,
    STARTTIME timestamp,
    PADRECORDNO varchar,
    CURRENTINHOSMARK integer,
    PADNAME varchar,
    SPARETIME varchar,
    HINT varchar,
    ISCOMPLETE integer,
    COMPLETETIME timestamp,
    CONTROLDOCTORID varchar,
    ISCONTROL integer
);

DROP TABLE IF EXISTS E_PATIENTPADRECORD CASCADE;
CREATE TABLE E_PATIENTPADRECORD (
    PADNAME varchar,
    PADSTATE varchar,
    REGISTERDATE timestamp,
    APPLYNO varchar,
    CASEID varchar,
    CURRENTINHOSMARK integer,
    DIRECTORAUDITINGDATE timestamp,
    DIRECTORAUDITINGID varchar,
    ENDOPERATEDATE timestamp,
    ENDOPERATORCOMPUTERIP varchar,
    ENDOPERATORIP varchar,
    ENTERHOSDATE timestamp,
    FILENAME varchar,
    FILEPATH varchar,
    INHOSID varchar,
    INHOSTIMES integer,
    ISLOCK integer,
    ISOUTHOS integer,
    ISPIGEONHOLE integer,
    LOCKDATE timestamp,
    LOCKDOCTORID varchar,
    OUTHOSDATE timestamp,
    PADNAMEID varchar,
    PADRECORDNO varchar,
    PADTYPE varchar,
    PIGEONHOLEDATE timestamp,
    PIGEONHOLEOPERATORID varchar,
    REGISTERDOCTORID varchar,
    REMARK varchar,
    SUPERIORAUDITINGDATE timestamp,
    SUPERIORAUDITINGID varchar,
    SUBMITDATE timestamp,
    ENDOPERATORID varchar,
    STARTLINEINDEX integer,
    ENDLINEINDEX integer,
    PADTIME timestamp,
    PADTITLE varchar
);

DROP TABLE IF EXISTS E_SURGERMAMAGER CASCADE;
CREATE TABLE E_SURGERMAMAGER (
    INHOSID varchar,
    INHOSTIMES integer,
    CASEID varchar,
    PATIENTNAME varchar,
    AGE numeric,
    SEX varchar,
    LEAVEOFFICE varchar,
    LEAVEOFFICEID varchar,
    LEAVEHOSDIAGNOSE_0 varchar,
    ICD_10CODE_0 varchar,
    STARCODE_0 varchar,
    OPSHANDLENO_0 varchar,
    OPSHANDLENAME_0 varchar,
    OPSDOCTOR_0 varchar,
    ROUNDINGYNURSE varchar,
    SCRUBNURSE varchar,
    FIRSTASSISTANT_0 varchar,
    SECONDASSISTANT_0 varchar,
    THIRDASSISTANT_0 varchar,
    NARCOSISWAY_0 varchar,
    NARCOSISDOCTOR_1 varchar,
    IS_EXAMINE_ILL varchar,
    OPSDATE_BEGIN varchar,
    OPSDATE_END varchar,
    OPSDOCTOR_ROOM varchar,
    OPSCOMMENT varchar,
    OPERATION_DATE timestamp,
    OPERATOR varchar
);

DROP TABLE IF EXISTS E_TECHNICALPOST CASCADE;
CREATE TABLE E_TECHNICALPOST (
    COMMENTARY varchar,
    TECHNICALPOSTORDER integer,
    TECHNICALPOSTID varchar,
    TECHNICALPOST varchar,
    MARKID varchar,
    POSTTYPE varchar,
    POSTRANK varchar,
    REGISTERTYPEID integer,
    CANQUEUE varchar
);

DROP TABLE IF EXISTS E_ZKZBINFO CASCADE;
CREATE TABLE E_ZKZBINFO (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    ISYYXQX varchar,
    ISYYQXYWCCSHSLS varchar,
    ISYNZCHDD varchar,
    SSBDYSLBLZDQK varchar,
    SHYZCD varchar,
    SPACEDAYS varchar,
    WEIGHTLEVEL varchar,
    OPSDRAGELEVEL_0 varchar,
    OPSDRAGELEVEL_1 varchar,
    OPSDRAGELEVEL_2 varchar,
    OPSDRAGELEVEL_3 varchar,
    OPSDRAGELEVEL_4 varchar,
    OPSDRAGELEVEL_5 varchar,
    ISRETURNOPS_0 varchar,
    ISRETURNOPS_1 varchar,
    ISRETURNOPS_2 varchar,
    ISRETURNOPS_3 varchar,
    ISRETURNOPS_4 varchar,
    ISRETURNOPS_5 varchar,
    ISWSSQ_0 varchar,
    ISWSSQ_1 varchar,
    ISWSSQ_2 varchar,
    ISWSSQ_3 varchar,
    ISWSSQ_4 varchar,
    ISWSSQ_5 varchar,
    ISZQ_0 varchar,
    ISZQ_1 varchar,
    ISZQ_2 varchar,
    ISZQ_3 varchar,
    ISZQ_4 varchar,
    ISZQ_5 varchar,
    ISYWYL_0 varchar,
    ISYWYL_1 varchar,
    ISYWYL_2 varchar,
    ISYWYL_3 varchar,
    ISYWYL_4 varchar,
    ISYWYL_5 varchar,
    ISUSEKJYW_0 varchar,
    ISUSEKJYW_1 varchar,
    ISUSEKJYW_2 varchar,
    ISUSEKJYW_3 varchar,
    ISUSEKJYW_4 varchar,
    ISUSEKJYW_5 varchar,
    KJYWUSEDAYS_0 varchar,
    KJYWUSEDAYS_1 varchar,
    KJYWUSEDAYS_2 varchar,
    KJYWUSEDAYS_3 varchar,
    KJYWUSEDAYS_4 varchar,
    KJYWUSEDAYS_5 varchar,
    ISSQGY_0 varchar,
    ISSQGY_1 varchar,
    ISSQGY_2 varchar,
    ISSQGY_3 varchar,
    ISSQGY_4 varchar,
    ISSQGY_5 varchar
);

DROP TABLE IF EXISTS F_DIAGNOSE CASCADE;
CREATE TABLE F_DIAGNOSE (
    COORDINATORID varchar,
    OFFICEID varchar,
    DOCTORID varchar,
    REGISTERID varchar,
    SCHEDULTYPE varchar,
    SICKNESS1 varchar,
    SICKNESSNAME1 varchar,
    SICKNESS2 varchar,
    SICKNESSNAME2 varchar,
    SICKNESS3 varchar,
    SICKNESSNAME3 varchar,
    OPERATORTIME timestamp,
    ILLNESSDATE timestamp,
    REPORTDATE timestamp,
    RETURNSEEDOCTORDATE timestamp,
    FIRSTSEEDOCTORDATE timestamp,
    SEEDOCTORDATE timestamp,
    CONTAGION varchar
);

DROP TABLE IF EXISTS F_SCHECUL_MAX CASCADE;
CREATE TABLE F_SCHECUL_MAX (
    DATE timestamp,
    DOCTORID varchar,
    MAX integer,
    OFFICEID varchar,
    SCHEDULTYPE varchar,
    WORKTYPE varchar
);

DROP TABLE IF EXISTS F_SCHEDUL CASCADE;
CREATE TABLE F_SCHEDUL (
    CALLDOCTORID varchar,
    CALLFINISH timestamp,
    CALLTIME timestamp,
    DOCTORID varchar,
    EXAMINENAME varchar,
    OFFICEID varchar,
    OPERATORID varchar,
    PRIORITY varchar,
    QUEUEDATE timestamp,
    QUEUEID varchar,
    QUEUEORDER integer,
    QUEUESTATE varchar,
    QUEUETIME timestamp,
    REGISTERCLASS varchar,
    REGISTERID varchar,
    SCHEDULTYPE varchar,
    DIAGNOSEID varchar,
    COORDINATORID varchar,
    CANCELMARK integer,
    WORKTYPE varchar
);

DROP TABLE IF EXISTS HIS_INSPECTION_RESULT CASCADE;
CREATE TABLE HIS_INSPECTION_RESULT (
    CHINESE_NAME varchar,
    ENGLISH_NAME varchar,
    INSPECTION_ID varchar,
    ORIGINAL_RESULT varchar,
    QUALITATIVE_RESULT varchar,
    QUANTITATIVE_RESULT varchar,
    REMARK varchar,
    TEST_ITEM_ID varchar,
    TEST_ITEM_REFERENCE varchar,
    TEST_ITEM_SORT varchar,
    TEST_ITEM_UNIT varchar
);

DROP TABLE IF EXISTS HIS_INSPECTION_SAMPLE CASCADE;
CREATE TABLE HIS_INSPECTION_SAMPLE (
    AGE_INPUT varchar,
    CHECK_PERSON varchar,
    CHECK_TIME timestamp,
    CLINICAL_DIAGNOSES varchar,
    INPATIENT_ID varchar,
    INSPECTION_ID varchar,
    INSPECTION_PERSON varchar,
    INSPECTION_STATE varchar,
    OUTPATIENT_ID varchar,
    PATIENT_BED varchar,
    PATIENT_DEPT varchar,
    PATIENT_NAME varchar,
    PATIENT_SEX varchar,
    PATIENT_TYPE varchar,
    PATIENT_WARD varchar,
    READ_PERSON varchar,
    READ_STATE varchar,
    READ_TIME timestamp,
    REMARK varchar,
    REMARK_NAME varchar,
    REQUISITION_ID varchar,
    REQUISITION_PERSON varchar,
    SAMPLE_CLASS_NAME varchar,
    SAMPLING_TIME timestamp,
    TEST_ORDER_NAME varchar
);

DROP TABLE IF EXISTS HIS_REQUISITION CASCADE;
CREATE TABLE HIS_REQUISITION (
    BLOODTYPE_ABO varchar,
    BLOODTYPE_RH varchar,
    CHARGE numeric,
    CHARGE_ITEM_ID varchar,
    CHARGE_ITEM_ID_LIS varchar,
    CHARGE_ITEM_STATE varchar,
    CHARGE_NAME varchar,
    CHARGE_NUM numeric,
    CHARGE_PERSON varchar,
    CHARGE_STATE varchar,
    CHARGE_TIME timestamp,
    CHARGE_TYPE varchar,
    CLINICAL_DIAGNOSES varchar,
    ESPECIAL_CONDITION varchar,
    EXECUTE_DEPT varchar,
    EXECUTE_PERSON varchar,
    EXECUTE_TIME timestamp,
    HIS_ID varchar,
    ID varchar,
    INFECTION varchar,
    INPATIENT_ID varchar,
    INSPECTED_INFO varchar,
    MEDICAL_RECORD varchar,
    OUTPATIENT_ID varchar,
    PATIENT_AGE varchar,
    PATIENT_BED varchar,
    PATIENT_DEPT varchar,
    PATIENT_NAME varchar,
    PATIENT_NATION varchar,
    PATIENT_SEX varchar,
    PATIENT_TYPE varchar,
    PATIENT_WARD varchar,
    PRINT_DEPT varchar,
    PRINT_PERSON varchar,
    PRINT_TIME timestamp,
    RECEIVE_DEPT varchar,
    RECEIVE_PERSON varchar,
    RECEIVE_TIME timestamp,
    REMARK varchar,
    REQUISITION_DEPT varchar,
    REQUISITION_ID varchar,
    REQUISITION_PERSON varchar,
    REQUISITION_STATE varchar,
    REQUISITION_TIME timestamp,
    SAMPLE_CLASS varchar,
    SAMPLING_DEPT varchar,
    SAMPLING_PERSON varchar,
    SAMPLING_POSITION varchar,
    SAMPLING_TIME timestamp
);

DROP TABLE IF EXISTS HQMS_ICDCODE CASCADE;
CREATE TABLE HQMS_ICDCODE (
    ID varchar,
    ICDBH varchar,
    ICDNAME varchar,
    ICDTYPE varchar
);

DROP TABLE IF EXISTS HQMS_INTERFACE CASCADE;
CREATE TABLE HQMS_INTERFACE (
    ID varchar,
    INTERFACEVALUE varchar,
    OURCONTENT varchar,
    INTERFACECONTENT varchar,
    INTERFACENAME varchar
);

DROP TABLE IF EXISTS H_ACCESSION CASCADE;
CREATE TABLE H_ACCESSION (
    ACCESSIONNO varchar,
    ADMISSION_ID varchar,
    CHECKDATE timestamp,
    CHECKITEM varchar,
    DETAILACCOUNTID varchar,
    ITEMNO varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    PETIENTID varchar,
    STUDYUID varchar,
    USEFLAG varchar,
    USETYPE varchar
);

DROP TABLE IF EXISTS H_ADVANCE_RECORD CASCADE;
CREATE TABLE H_ADVANCE_RECORD (
    OFFICEID varchar,
    ADVANCEID varchar,
    INHOSID varchar,
    RECEIPTID varchar,
    CURRENTINHOSMARK integer,
    PAYMONEY numeric,
    PAYMODEID integer,
    CHEQUEID varchar,
    BUSINESSBANK varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    CANCELMARK integer
);

DROP TABLE IF EXISTS H_APPITEM_INFO CASCADE;
CREATE TABLE H_APPITEM_INFO (
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    INHOSID varchar,
    ITEMID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    PRE1 varchar,
    PRE2 varchar,
    TOPPERCENT numeric,
    TOPPRICE numeric
);

DROP TABLE IF EXISTS H_BALANCE_DETAIL CASCADE;
CREATE TABLE H_BALANCE_DETAIL (
    BALANCEID integer,
    INHOSID varchar,
    INVOICEITEMID varchar,
    CURRENTINHOSMARK integer,
    PAYMENTMONEY numeric,
    INFACTMONEY numeric
);

DROP TABLE IF EXISTS H_BALANCE_RECORD CASCADE;
CREATE TABLE H_BALANCE_RECORD (
    BALANCEID integer,
    OPERATETYPE integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    LEAVEHOSDATE timestamp,
    INHOSDAYS integer,
    BALANCEDATE timestamp,
    INVOICEID varchar,
    TOTALCONSUMEMONEY numeric,
    PAYMENTMONEY numeric,
    CHEQUEADVANCE numeric,
    PATCHMONEY numeric,
    DISCOUNTPAY numeric,
    PERSONALMONEY numeric,
    AGREEMENTMONEY numeric,
    OUTHOSARREARAGE numeric,
    YEARDISCOUNTPAYACCUMULATIVE numeric,
    YEARDISCOUNTPAYMONEY numeric,
    STARTMONEY numeric,
    MEDICAREACCUMULATIVEMONEY numeric,
    PERSONALACCOUNTPAY numeric,
    INFACTMONEY numeric,
    CASHRETURN numeric,
    CHEQUERETURN numeric,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    CASHADVANCE numeric,
    MIDACCOUNTMARK integer,
    MARGINMONEY numeric,
    PREPAY0 numeric,
    PREPAY1 numeric,
    PREPAY2 numeric,
    PREPAY3 numeric,
    PREPAY4 numeric,
    PREPAY5 numeric,
    PREPAY6 numeric,
    SPECIALMONEY numeric,
    OTHERALLOWANCE numeric,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS H_BALANCE_RETURN CASCADE;
CREATE TABLE H_BALANCE_RETURN (
    RETURNID numeric,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    ENTERHOSDATE timestamp,
    LEAVEHOSDATE timestamp,
    INHOSDAYS numeric,
    BALANCEOPERATORID varchar,
    BALANCETIME timestamp,
    RETURNOPERATORID varchar,
    RETURNTIME timestamp,
    RETURNMODE numeric,
    INVOICEID varchar,
    TOTALCONSUMEMONEY numeric,
    PAYMENTMONEY numeric,
    INFACTMONEY numeric,
    CASHRETURN numeric,
    CHEQUERETURN numeric,
    CASHADVANCE numeric,
    CHEQUEADVANCE numeric,
    POSADVANCE numeric,
    PATCHMONEY numeric,
    DISCOUNTPAY numeric,
    PERSONALMONEY numeric,
    AGREEMENTMONEY numeric,
    OUTHOSARREARAGE numeric,
    YEARDISCOUNTPAYACCUMULATIVE numeric,
    YEARDISCOUNTPAYMONEY numeric,
    STARTMONEY numeric,
    MEDICAREACCUMULATIVEMONEY numeric,
    PERSONALACCOUNTPAY numeric,
    RETURNDAYSMARK integer
);

DROP TABLE IF EXISTS H_BAR_CODE CASCADE;
CREATE TABLE H_BAR_CODE (
    CODEID varchar,
    CREATEDATE timestamp,
    OPERATORNAME varchar,
    PRINTDATE timestamp
);

DROP TABLE IF EXISTS H_BED_FILE CASCADE;
CREATE TABLE H_BED_FILE (
    OFFICEID varchar,
    BEDID varchar,
    BEDSTATE numeric,
    ADDBED numeric,
    ROLLITEM varchar,
    BEDISUSE numeric,
    FIXEDCHARGE numeric,
    ROLLITEMID varchar,
    BEDTYPE varchar
);

DROP TABLE IF EXISTS H_BED_ROLLITEM CASCADE;
CREATE TABLE H_BED_ROLLITEM (
    OFFICEID varchar,
    BEDID varchar,
    CHARGEITEMID varchar
);

DROP TABLE IF EXISTS H_BESPEAK_RECORD CASCADE;
CREATE TABLE H_BESPEAK_RECORD (
    BESPEAKID varchar,
    DIAGNOSEID varchar,
    BESPEAKMODEID varchar,
    BESPEAKOFFICEID varchar,
    BESPEAKDOCTORID varchar,
    BESPEAKDATE timestamp,
    LINKMAN varchar,
    LINKMODE varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    BESPEAKSTATE numeric
);

DROP TABLE IF EXISTS H_CAUTIONER CASCADE;
CREATE TABLE H_CAUTIONER (
    ID integer,
    CAUTIONERID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    INHOSSTATE integer,
    ASSUREMONEY numeric,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    CAUTIONER varchar,
    REASON varchar,
    NOTES varchar
);

DROP TABLE IF EXISTS H_CHANGEHOS CASCADE;
CREATE TABLE H_CHANGEHOS (
    CHANGETYPE varchar,
    ID varchar,
    MEDICTYPE varchar,
    STANDARD varchar
);

DROP TABLE IF EXISTS H_CHARGESEGMENTATION CASCADE;
CREATE TABLE H_CHARGESEGMENTATION (
    AMOUNT numeric,
    CHARGEKINDID varchar,
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    INHOSID varchar,
    ITEMID varchar,
    MEDICARETYPE varchar,
    MONEY numeric,
    ORDERID varchar,
    UNITPRICE numeric
);

DROP TABLE IF EXISTS H_CHARGE_TYPE CASCADE;
CREATE TABLE H_CHARGE_TYPE (
    CHARGETYPEID integer,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    CHARGETYPE varchar,
    MARK varchar
);
-- The pay modes that the inpatient closing (ZYCBZDRules, ReckonAccountsRules) reads by name as 现金预交款 and 支票预交款.
INSERT INTO H_CHARGE_TYPE (CHARGETYPEID,CHARGETYPE) VALUES (1,'现金'),(2,'支票');

DROP TABLE IF EXISTS H_CHECKLISTS CASCADE;
CREATE TABLE H_CHECKLISTS (
    CHECKLISTNO varchar,
    CHECKSERIALNUM integer,
    CHECKOFFICEID varchar,
    CHECKITEMID varchar,
    CHECKPURPOSE varchar,
    APPLYDOCTORID varchar,
    APPLYTIME timestamp,
    APPLYOFFICEID varchar,
    DIAGNOSEID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    AMMOUNT numeric,
    UNITPRICE numeric,
    TOTALMONEY numeric,
    ISCHARGESTATE integer,
    ISPRECEDENCE integer,
    MEDORDPARENTNO integer,
    MEDORDCHILDNO integer,
    EXEMPLAR varchar,
    APPLYSTATE integer,
    CHECKTYPE varchar,
    REMARK varchar
);

DROP TABLE IF EXISTS H_CHECKLISTSDETAIL CASCADE;
CREATE TABLE H_CHECKLISTSDETAIL (
    CHECKLISTNO varchar,
    DETAILSERIALNUM varchar,
    CHECKNODENAME varchar,
    CHECKNODECONTENT varchar
);

DROP TABLE IF EXISTS H_CONTRACTOR_BED CASCADE;
CREATE TABLE H_CONTRACTOR_BED (
    CID varchar,
    INHOSID varchar,
    BEDID varchar,
    OFFICEID varchar,
    OPERATORDATE timestamp,
    MARK integer,
    OPERATORID varchar,
    CONTRACTORTIME timestamp
);

DROP TABLE IF EXISTS H_DETAILCHARGEKIND CASCADE;
CREATE TABLE H_DETAILCHARGEKIND (
    CHARGEKINDID varchar,
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    INHOSID varchar,
    ITEMID varchar
);

DROP TABLE IF EXISTS H_ENTHOS_MODE CASCADE;
CREATE TABLE H_ENTHOS_MODE (
    ID varchar,
    INHOSTIMES integer,
    MEDICTYPE varchar,
    PATIENTTYPE varchar,
    STANDARD varchar
);

DROP TABLE IF EXISTS H_FOREGIFT_DETAIL CASCADE;
CREATE TABLE H_FOREGIFT_DETAIL (
    INHOSID varchar,
    INHOSTIMES integer,
    FOREGIFTITEMID varchar,
    MONEY numeric,
    CANCELMARK integer,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    CURRENTINHOSMARK integer
);

DROP TABLE IF EXISTS H_FOREGIFT_RECORD CASCADE;
CREATE TABLE H_FOREGIFT_RECORD (
    FOREGIFTITEM varchar,
    FOREGIFTITEMID varchar,
    MONEY numeric
);

DROP TABLE IF EXISTS H_HOSACCOUNTDETAIL CASCADE;
CREATE TABLE H_HOSACCOUNTDETAIL (
    ACCOUNTID varchar,
    GENERALLEDGERTYPE varchar,
    BORROWMONEY numeric,
    LEADMONEY numeric,
    BORROWING varchar,
    PRESENTPERIODBALANCE numeric,
    RECORDSTATE varchar,
    CHARGEUPDATE timestamp,
    VOUCHERNO integer,
    SUMMARY varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS H_HOSPITAL_CARD CASCADE;
CREATE TABLE H_HOSPITAL_CARD (
    INHOSCONDITION varchar,
    OPERATIONNAME varchar,
    DESIGNINHOSDATE timestamp,
    ISOLATIONMETHOD varchar,
    TRANSFERMETHOD varchar,
    FOOD varchar,
    REMARKS varchar,
    DOCTRONAME varchar,
    DOCTORID varchar,
    CONTACTPERSON varchar,
    INHOSOFFICE varchar,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS H_HOSTRANSFERCHARGEUPVOUCHER CASCADE;
CREATE TABLE H_HOSTRANSFERCHARGEUPVOUCHER (
    VOUCHERTYPE varchar,
    COLLECTDATE timestamp,
    MONEY numeric,
    PRESENTPERIODBALANCE numeric,
    CHARGEUPID integer,
    VOUCHERNO integer,
    OPERATEDATE timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS H_INHOSAUDITING CASCADE;
CREATE TABLE H_INHOSAUDITING (
    INHOSID varchar,
    INHOSTIMES integer,
    REBATEID varchar,
    AUDITNO varchar,
    CHARGEDOCTOR varchar,
    DIAGNOSEID varchar,
    ENTERHOSOFFICEID varchar,
    FAMILYID varchar,
    INHOSAUDITDATE timestamp,
    INHOSSTATE integer,
    MEDICALID varchar,
    MEDTYPE varchar,
    ISTOTAL integer,
    DISEASECODE varchar
);

DROP TABLE IF EXISTS H_INHOSCHARGE_DETAIL CASCADE;
CREATE TABLE H_INHOSCHARGE_DETAIL (
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DIAGNOSEID varchar,
    DETAILACCOUNTID varchar,
    BILLID varchar,
    ITEMID varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    MONEY numeric,
    BILLOFOFFICEID varchar,
    EXECOFFICEID varchar,
    OCCUROFFICEID varchar,
    BILLOFDOCTORID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    ACCOUNTSTYPE varchar,
    CASHDEFRAY numeric,
    ACCOUNTDEFRAY numeric,
    DISCOUNTPAY numeric,
    SELFMONEYPAY numeric,
    CANCELMARK numeric,
    MEDICARETYPE varchar,
    CHECKID varchar,
    ESCAPECHARGEMARK integer,
    INHOSINVOICEID varchar,
    INHOSINVOICEITEM varchar,
    UNITECODE varchar,
    UNITENAME varchar,
    OCCURDATE timestamp,
    TRANSNUMBER varchar,
    UPLOADTIME varchar,
    DISCOUNTDEFRAY numeric,
    LEECHDOMNO varchar
);

DROP TABLE IF EXISTS H_INHOSCHARGE_DETAIL_HANG CASCADE;
CREATE TABLE H_INHOSCHARGE_DETAIL_HANG (
    HANGITEMID varchar,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    INHOSID varchar,
    CASHDEFRAY numeric,
    ACCOUNTDEFRAY numeric,
    DISCOUNTPAY numeric,
    DETAILACCOUNTID varchar,
    HANGID varchar,
    BILLID varchar,
    ITEMID varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    MONEY numeric,
    BILLOFOFFICEID varchar,
    EXECOFFICE varchar,
    OCCUROFFICEID varchar,
    BILLOFDOCTORID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    ACCOUNTSTYPE varchar,
    SELFMONEYPAY numeric,
    CANCELMARK integer,
    HANGTIME timestamp,
    EXECOFFICEID varchar,
    CHARGEITEM varchar,
    UNIT varchar,
    SUMMARY varchar
);

DROP TABLE IF EXISTS H_INHOSLEECHDOM_DETAIL CASCADE;
CREATE TABLE H_INHOSLEECHDOM_DETAIL (
    ID numeric,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    LEECHDOMBATCH varchar,
    BUYPRICE numeric,
    AMOUNT numeric,
    WHOLESALEPRICE numeric,
    MONEY numeric,
    RETAILPRICE numeric,
    STOREROOMID varchar,
    OPERATEDATE timestamp,
    LEECHDOMSTATE numeric
);

DROP TABLE IF EXISTS H_INHOSLEECHDOM_RECORD CASCADE;
CREATE TABLE H_INHOSLEECHDOM_RECORD (
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    ECIPENUM varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    MONEY numeric,
    DOSAGE numeric,
    BILLOFOFFICEID varchar,
    BILLOFDOCTORID varchar,
    OCCUROFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    LEAVEHOSLEECHDOM numeric,
    LEECHDOMSTATE numeric,
    SENDLEECHDOMMARK integer,
    MEDICARETYPE varchar,
    LEECHDOMNAME varchar,
    STOREROOMID varchar,
    OLDAMOUNT numeric,
    OLDUNITAMOUNT numeric,
    OLDUNITPRICE numeric,
    LEECHSOURCETYPE varchar,
    SERIALNO integer,
    TJHMONEY numeric,
    TJHUNITPRICE numeric,
    ISCHANGEPHARMACY integer,
    MESSAGESTATE integer,
    CHANGELEECHDOMNO varchar,
    CHANGEUNITPRICE numeric,
    CHANGEMONEY numeric,
    SENDLEECHDOMPHARMACYID varchar,
    EXECTYPE varchar,
    DOSAGEPHYSICIAN varchar,
    FREQ varchar,
    DOSE numeric,
    DOSEUNIT varchar,
    NMEDICARETYPE varchar,
    MEDICINEAPPROVE varchar,
    EXECOFFICETYPE varchar,
    TRANSNUMBER varchar,
    UPLOADTIME varchar,
    DISCOUNTDEFRAY numeric,
    OCCURDATE timestamp,
    COLOR integer,
    LEECHDOMCHANGECOLOR integer,
    PHARMACYSHOWPACK varchar,
    ITEMID varchar,
    ACCOUNTSTYPE varchar,
    EXECOFFICEID varchar,
    TYPE varchar,
    EXECOFFICE varchar,
    PRICE numeric,
    SPACE varchar,
    RUNIT varchar,
    OPERATEDTIME timestamp,
    "check" integer
);

DROP TABLE IF EXISTS H_INHOSLEECHDOM_RECORD_HANG CASCADE;
CREATE TABLE H_INHOSLEECHDOM_RECORD_HANG (
    BILLOFDOCTORID varchar,
    STOREROOM varchar,
    OCCUROFFICEID varchar,
    HANGID varchar,
    INHOSID varchar,
    HANGITEMID varchar,
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    ECIPENUM varchar,
    UNITPRICE numeric,
    AMOUNT integer,
    MONEY numeric,
    DOSAGE integer,
    BILLOFOFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    LEECHDOMSTATE integer,
    HANGTIME timestamp,
    LEECHDOMNAME varchar,
    SPECS varchar,
    UNIT varchar,
    STOREROOMID varchar,
    SUMMARY varchar,
    ORDERID varchar,
    LEAVEHOSLEECHDOM integer,
    SENDLEECHDOMMARK integer
);

DROP TABLE IF EXISTS H_INHOSPATIENTGROUP CASCADE;
CREATE TABLE H_INHOSPATIENTGROUP (
    GROUPID varchar,
    OFFICEID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    ENTERGROUPDATE timestamp,
    OUTGROUPDATE timestamp,
    OUTGROUPMARK integer
);

DROP TABLE IF EXISTS H_INHOSPERSONPAYREPORTBYDAY CASCADE;
CREATE TABLE H_INHOSPERSONPAYREPORTBYDAY (
    ARREAR numeric,
    BLANKOUTINVOICE varchar,
    BLANKOUTINVOICENUM integer,
    CASHADVANCE numeric,
    CHARGEID varchar,
    CHECKOUTPERSON varchar,
    CHECKOUTTIME timestamp,
    CHEQUEADVANCE numeric,
    ENDTIME timestamp,
    GATHERINGDATE timestamp,
    GATHERINGMONEY numeric,
    INDIVIDUALPAY numeric,
    INVOICEENDNO varchar,
    INVOICENUM integer,
    INVOICESTARTNO varchar,
    OPERATORID varchar,
    REMARK varchar,
    RETURNINVOICE varchar,
    RETURNINVOICENUM integer,
    STARTTIME timestamp,
    JILHOSINVOICENUM integer,
    SILHOSINVOICENUM integer,
    JILPERSONNUM integer,
    CUTRATEMONEY numeric,
    SILPERSONNUM integer,
    ADVANCEINVOICENUM integer,
    NORMALLEAVEHOSNUM integer,
    REPRTLEAVEHOSNUM integer,
    LEAVECHANGENUM integer,
    JICSUM numeric,
    SIARREAR numeric,
    JIPPAY numeric,
    SIPPAY numeric,
    ACCOUNTBALANCE numeric,
    CCHADVANCE numeric,
    CCQADVANCE numeric,
    CCHADVANCENUM integer,
    CCQADVANCENUM integer,
    ARREARAGEINVOICENUM integer,
    ARREARAGEPERSONNUM integer,
    ARREARAGEMONEY numeric,
    FACTMONEY numeric,
    RETURNARREARAGE numeric,
    JIHTEMPPAY numeric,
    REPRTINVOICE varchar,
    CHANGEINVOICE varchar,
    BLANKBLANCEINVOICE varchar,
    BLANKOUTVOICE varchar,
    ADVANCEINVOICEIDSTART varchar,
    ADVANCEINVOICEIDEND varchar
);

DROP TABLE IF EXISTS H_INHOSRECORDCONFIG CASCADE;
CREATE TABLE H_INHOSRECORDCONFIG (
    FIELDNAME varchar,
    DISPNAME varchar,
    ISUSEABLE varchar
);

DROP TABLE IF EXISTS H_INHOS_MODE CASCADE;
CREATE TABLE H_INHOS_MODE (
    INHOSMODEID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    INHOSMODE varchar
);

DROP TABLE IF EXISTS H_INHOS_RECORD CASCADE;
CREATE TABLE H_INHOS_RECORD (
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DIAGNOSEID varchar,
    CASEID varchar,
    FEETYPEID varchar,
    SICKTYPEID varchar,
    ENTERHOSOFFICEID varchar,
    LINKMAN varchar,
    RELATION varchar,
    INHOSOFFICEID varchar,
    ADDRESS varchar,
    ENTERHOSDATE timestamp,
    LINKMODE varchar,
    ENTERMODE varchar,
    ENTERHOSDIAGNOSEID varchar,
    ENTEROFFICEDATE timestamp,
    OFFICEBEDID varchar,
    BEDDATE timestamp,
    ADVANCEMONEY numeric,
    TOTALCONSUMEMONEY numeric,
    INHOSTRACK varchar,
    BALANCEMONEY numeric,
    CLINICDOCTORID varchar,
    INTRODUCER varchar,
    CAUTIONERID varchar,
    INHOSPURPOSEID varchar,
    INHOSTIMES numeric,
    INHOSSTATE numeric,
    MOTHERID varchar,
    OPERATORID varchar,
    BESPEAKID varchar,
    AGE numeric,
    AGEUNIT varchar,
    TRANSACTDATE timestamp,
    MARK varchar,
    CHARGEDOCTORID varchar,
    RELATIONTELEPHONE varchar,
    RELATIONPOSTCODE varchar,
    ALLOWARREARAGEMONEY numeric,
    CHARGEFEE numeric,
    CHEQUEFEE numeric,
    TENDLEVEL varchar,
    MEDREGISTERID varchar,
    SUPDOCTORID varchar,
    DIRECTORDOCTORID varchar,
    DUTYNURSEID varchar,
    STATUS varchar,
    INSHOSTIMS varchar
);

DROP TABLE IF EXISTS H_INHOS_RECORD_FROZENCAPITAL CASCADE;
CREATE TABLE H_INHOS_RECORD_FROZENCAPITAL (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    CASEID varchar,
    FEETYPEID varchar,
    SICKTYPEID varchar,
    ENTERHOSOFFICEID varchar,
    LINKMAN varchar,
    RELATION varchar,
    INHOSOFFICEID varchar,
    ADDRESS varchar,
    ENTERHOSDATE timestamp,
    LINKMODE varchar,
    ENTERMODE varchar,
    ENTERHOSDIAGNOSEID varchar,
    ENTEROFFICEDATE timestamp,
    OFFICEBEDID varchar,
    ADVANCEMONEY numeric,
    TOTALCONSUMEMONEY numeric,
    INHOSTRACK varchar,
    BALANCEMONEY numeric,
    CLINICDOCTORID varchar,
    INTRODUCER varchar,
    CAUTIONERID varchar,
    INHOSPURPOSEID varchar,
    INHOSTIMES integer,
    INHOSSTATE integer,
    MOTHERID varchar,
    OPERATORID varchar,
    BESPEAKID varchar,
    AGE integer,
    AGEUNIT varchar,
    BEDDATE timestamp,
    TRANSACTDATE timestamp,
    MARK varchar,
    CHARGEDOCTORID varchar,
    RELATIONTELEPHONE varchar,
    RELATIONPOSTCODE varchar,
    FROZENCAPITALTYPE varchar,
    CHARGEFEE numeric,
    CHEQUEFEE numeric,
    ENTERHOSDIAGNOSE varchar
);

DROP TABLE IF EXISTS H_INHOS_ROLLFEE CASCADE;
CREATE TABLE H_INHOS_ROLLFEE (
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    CHARGEITEMID varchar,
    CHARGEITEM varchar,
    UNIT varchar,
    PRICE numeric,
    BEDID varchar DEFAULT '', -- a key of InHosRollFeeData's table that InHosRollFeeDAO's insert leaves out
    COUNTPRICEENDDATE timestamp
);

DROP TABLE IF EXISTS H_LEAVEHOSCHARGE_DETAIL CASCADE;
CREATE TABLE H_LEAVEHOSCHARGE_DETAIL (
    OCCUROFFICEID varchar,
    BILLOFDOCTORID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    ACCOUNTSTYPE varchar,
    CASHDEFRAY numeric,
    ACCOUNTDEFRAY numeric,
    DISCOUNTPAY numeric,
    LOWMONEYPAY numeric,
    CANCELMARK numeric,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DIAGNOSEID varchar,
    DETAILACCOUNTID varchar,
    BILLID varchar,
    ITEMID varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    MONEY numeric,
    BILLOFOFFICEID varchar,
    EXECOFFICEID varchar,
    MEDICARETYPE varchar,
    OCCURDATE timestamp,
    CANCELDETAILACCOUNTID varchar,
    ESCAPECHARGEMARK integer,
    CHECKID varchar,
    UNITECODE varchar,
    UNITENAME varchar,
    LEECHDOMNO varchar,
    NMEDICARETYPE varchar,
    DISCOUNTDEFRAY numeric
);

DROP TABLE IF EXISTS H_LEAVEHOSLEECHDOM_DETAIL CASCADE;
CREATE TABLE H_LEAVEHOSLEECHDOM_DETAIL (
    ID numeric,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    LEECHDOMBATCH varchar,
    BUYPRICE numeric,
    AMOUNT numeric,
    WHOLESALEPRICE numeric,
    MONEY numeric,
    RETAILPRICE numeric,
    STOREROOMID varchar,
    OPERATEDATE timestamp,
    LEECHDOMSTATE numeric,
    DRUGSTOREID varchar,
    SERIALNO integer,
    CANCELMARK integer
);

DROP TABLE IF EXISTS H_LEAVEHOSLEECHDOM_RECORD CASCADE;
CREATE TABLE H_LEAVEHOSLEECHDOM_RECORD (
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    ECIPENUM varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    MONEY numeric,
    DOSAGE numeric,
    BILLOFOFFICEID varchar,
    BILLOFDOCTORID varchar,
    OCCUROFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    LEAVEHOSLEECHDOM numeric,
    LEECHDOMSTATE numeric,
    ORDERID varchar,
    SENDLEECHDOMMARK integer,
    MEDICARETYPE varchar,
    LEECHDOMNAME varchar,
    STOREROOMID varchar,
    OLDAMOUNT numeric,
    DOSAGEPHYSICIAN varchar,
    SENDLEECHDOMPHARMACYID varchar,
    NMEDICARETYPE varchar,
    ISCHANGEPHARMACY varchar,
    LEECHSOURCETYPE varchar,
    EXECTYPE varchar,
    MESSAGESTATE varchar,
    CHANGELEECHDOMNO varchar,
    CHANGEUNITPRICE numeric,
    CHANGEMONEY numeric,
    OCCURDATE timestamp,
    ITEMID varchar,
    EXECOFFICEID varchar,
    SERIALNO integer,
    DRUGSTOREID varchar
);

DROP TABLE IF EXISTS H_LEAVEHOS_MODE CASCADE;
CREATE TABLE H_LEAVEHOS_MODE (
    LEAVEMODEID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    LEAVEMODE varchar
);

DROP TABLE IF EXISTS H_LEAVEHOS_RECORD CASCADE;
CREATE TABLE H_LEAVEHOS_RECORD (
    ENTERHOSDATE timestamp,
    LINKMODE varchar,
    RELATIONTELEPHONE varchar,
    CHARGEDOCTORID varchar,
    ENTERHOSDIAGNOSEID varchar,
    ENTERMODE varchar,
    ENTEROFFICEDATE timestamp,
    OFFICEBEDID varchar,
    BEDDATE timestamp,
    ADVANCEMONEY numeric,
    INHOSTRACK varchar,
    TOTALCONSUMEMONEY numeric,
    BALANCEMONEY numeric,
    CLINICDOCTORID varchar,
    INTRODUCER varchar,
    AFTERABATEMOENY numeric,
    CAUTIONERID varchar,
    INHOSPURPOSEID varchar,
    INHOSTIMES numeric,
    INHOSSTATE numeric,
    MOTHERID varchar,
    AGE numeric,
    AGEUNIT varchar,
    ENTERHOSOPERATORID varchar,
    LEAVEHOSDIAGNOSEID varchar,
    LEAVEHOSMODE varchar,
    ENTERHOSTRANSACTDATE timestamp,
    LEAVEHOSDATE timestamp,
    MARK varchar,
    INHOSDAYS numeric,
    LEAVEHOSOPERATORID varchar,
    LEAVEHOSTRANSACTDATE timestamp,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    DIAGNOSEID varchar,
    CASEID varchar,
    FEETYPEID varchar,
    SICKTYPEID varchar,
    ENTERHOSOFFICEID varchar,
    LINKMAN varchar,
    RELATION varchar,
    INHOSOFFICEID varchar,
    ADDRESS varchar,
    RELATIONPOSTCODE varchar,
    CHARGEFEE numeric,
    CHEQUEFEE numeric,
    ENTERHOSDIAGNOSE varchar,
    TENDLEVEL varchar,
    INSHOSTIMS varchar,
    BESPEAKID varchar
);

DROP TABLE IF EXISTS H_LEAVEHOS_ROLLFEE CASCADE;
CREATE TABLE H_LEAVEHOS_ROLLFEE (
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    CHARGEITEMID varchar,
    CHARGEITEM varchar,
    UNIT varchar,
    PRICE numeric,
    COUNTPRICEENDDATE timestamp
);

DROP TABLE IF EXISTS H_MATERIALSEXPEND_DETAIL CASCADE;
CREATE TABLE H_MATERIALSEXPEND_DETAIL (
    DETAILACCOUNTID varchar,
    CANCELMARK integer,
    DRUGSTOREID varchar,
    DRUGSTORE varchar,
    ENTERHOSOFFICEID varchar,
    CURRENTINHOSMARK varchar,
    INHOSID varchar,
    DIAGNOSEID varchar,
    LEECHDOMDETAILNO varchar,
    AMOUNT numeric,
    RETAILPRICE numeric,
    TOTALMONEY numeric,
    WHOLESALEPRICE numeric,
    BUYPRICE numeric,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    BATCHSERIAL varchar,
    NEWBATCHSERIAL smallint,
    STORAGEAMOUNT varchar
);

DROP TABLE IF EXISTS H_MEDICALDEBT CASCADE;
CREATE TABLE H_MEDICALDEBT (
    INHOSID varchar,
    MEDICALDEBTPROJECT varchar,
    MEDICALDEBTMONEY numeric,
    OPERATOR varchar,
    OPERATETIME timestamp,
    MEMO varchar,
    INHOSTIMES integer
);

DROP TABLE IF EXISTS H_MEDIC_BED CASCADE;
CREATE TABLE H_MEDIC_BED (
    ID varchar,
    MEDICTYPE varchar,
    PERSONTYPE varchar,
    STANDARD varchar
);

DROP TABLE IF EXISTS H_MEDMATERIALS_ACCOUNT CASCADE;
CREATE TABLE H_MEDMATERIALS_ACCOUNT (
    AMOUNT numeric,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    EXECOFFICEID varchar,
    ID varchar,
    INHOSID varchar,
    INHOSSTATE integer,
    LEECHDOMNO varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    UNITPRICE numeric,
    BATCHSERIAL varchar,
    AUDITINGTIME timestamp,
    AUDITINGPERSONID varchar
);

DROP TABLE IF EXISTS H_MEDORDAUDITL_RECORD CASCADE;
CREATE TABLE H_MEDORDAUDITL_RECORD (
    AUDITCONTENT varchar,
    AUDITORID varchar,
    AUDITSTATE integer,
    AUDITTIME timestamp,
    CURRENTINHOSMARK integer,
    INHOSID varchar,
    MEDORDTYPE varchar,
    PARENTNO integer
);

DROP TABLE IF EXISTS H_OFFICEGROUP CASCADE;
CREATE TABLE H_OFFICEGROUP (
    OFFICEID varchar,
    GROUPID varchar
);

DROP TABLE IF EXISTS H_OUTHOSAUDITING CASCADE;
CREATE TABLE H_OUTHOSAUDITING (
    DISEASECODE varchar,
    HOSPITALLEVEL integer,
    INHOSID varchar,
    INHOSTIMES integer,
    OPERATECODE varchar,
    OUTHOSAUDITDATE timestamp,
    OUTHOSSTATE integer,
    TRANSFERHOSPITAL varchar,
    ALLPAY numeric,
    CASHPAY numeric,
    ACCOUNTPAY numeric,
    MEDICINECODE varchar,
    DIAGNOSEID varchar,
    OUTHOSDISEASE varchar,
    OUTHOSOFFICEID varchar,
    FEETYPEID varchar,
    OUTHOSCOSTDATE timestamp
);

DROP TABLE IF EXISTS H_REFUNDAPPLICATION_RECORD CASCADE;
CREATE TABLE H_REFUNDAPPLICATION_RECORD (
    APPLICATIONID varchar,
    APPLICATIONDETAILID integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    CANCELMARK integer,
    APPLICANTID varchar,
    APPLICATIONTIME timestamp,
    REFUNDTIME timestamp,
    APPLICATIONMARK integer,
    APPLICATIONCANCELID varchar,
    APPLICATIONCANCELTIME timestamp
);

DROP TABLE IF EXISTS H_RELATION CASCADE;
CREATE TABLE H_RELATION (
    RELATIONID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    RELATION varchar
);

DROP TABLE IF EXISTS H_TENDTIME CASCADE;
CREATE TABLE H_TENDTIME (
    MARK varchar,
    TENDTIME varchar,
    TENDTIMEID varchar
);

DROP TABLE IF EXISTS H_TIMEROLLFEE CASCADE;
CREATE TABLE H_TIMEROLLFEE (
    RELATIONID numeric,
    BEDTYPE varchar,
    MASTERITEMID varchar,
    TIMEROLLFEEITEMID varchar,
    ROLLTIME_BEGIN varchar,
    ROLLTIME_END varchar,
    STOPFLAG integer,
    STOPDATE timestamp,
    STOPOPERATOR varchar
);

DROP TABLE IF EXISTS H_TRANSFER_OFFICE CASCADE;
CREATE TABLE H_TRANSFER_OFFICE (
    TRANSFEROFFICEID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    TRANSFEROUTOFFICEID varchar,
    PRIMEBEDID varchar,
    TRANSFERINOFFICEID varchar,
    NOWBEDID varchar,
    TRANSFERTIME timestamp,
    DEALTIME timestamp,
    OPERATORID varchar,
    MARK varchar,
    PATIENTNAME varchar,
    SEX varchar,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS IF_CASE CASCADE;
CREATE TABLE IF_CASE (
    CASEID integer,
    CASENAME varchar,
    CASETYPE varchar,
    STATE integer
);

DROP TABLE IF EXISTS IF_ILLSUB CASCADE;
CREATE TABLE IF_ILLSUB (
    SUBILLID integer,
    ILLCODE varchar,
    SUBILLSUBNAME varchar,
    STATE integer,
    ILLCODENAME varchar
);

DROP TABLE IF EXISTS IF_INFECTIONREPORTCARD CASCADE;
CREATE TABLE IF_INFECTIONREPORTCARD (
    REPORTID integer,
    REPORTTYPE varchar,
    INFECTIONTYPE varchar,
    CARDCODE varchar,
    CARDTYPE varchar,
    DIAGNOSEID varchar,
    FULLAGE varchar,
    BIRTHDAY timestamp,
    FULLAGEUNIT varchar,
    UNIT varchar,
    PHONE varchar,
    PROVINCEID varchar,
    CITYID varchar,
    COUNTY varchar,
    VILLAGE varchar,
    HAMLET varchar,
    GATESIGN varchar,
    BETAKENBADDATE timestamp,
    DIAGNOSEDATE timestamp,
    DIEDATE timestamp,
    OTHERILLNESS varchar,
    CORRECTILLNAME varchar,
    UNTREADREASON varchar,
    REPORTUNIT varchar,
    REPORTUNITPHONE varchar,
    PARENTNAME varchar,
    OPERATORID varchar,
    REPORTDATE timestamp,
    REPORTSTATE integer,
    MEMO varchar,
    STATE integer,
    ATTRIBUTE varchar,
    REPORTDOCTORID varchar
);

DROP TABLE IF EXISTS IF_INFECTIOUSILL CASCADE;
CREATE TABLE IF_INFECTIOUSILL (
    ILLCODE varchar,
    ICD_10 varchar,
    ILLNAME varchar,
    ILLTYPEID integer,
    ILLGRADEID integer,
    STATE integer,
    ILLTYPE integer,
    ILLGRADE integer
);

DROP TABLE IF EXISTS IF_OCCUPATION CASCADE;
CREATE TABLE IF_OCCUPATION (
    OCCUPATIONID integer,
    OCCUPATIONNAME varchar,
    STATE integer
);

DROP TABLE IF EXISTS IF_SUFFERCASE CASCADE;
CREATE TABLE IF_SUFFERCASE (
    CASEID integer,
    REPORTID integer
);

DROP TABLE IF EXISTS IF_SUFFERILL CASCADE;
CREATE TABLE IF_SUFFERILL (
    SUFFERILLID integer,
    REPORTID integer,
    ILLCODE varchar,
    SUBILLID integer,
    PARTICIPANTSTAT integer
);

DROP TABLE IF EXISTS INHOSAUDITINGINFO CASCADE;
CREATE TABLE INHOSAUDITINGINFO (
    REBATEID varchar,
    INHOSID varchar,
    INHOSTIMES integer,
    AREA varchar,
    CURRENTSTARTEMONEY numeric,
    HISTORYSTARTEMONEY numeric,
    MEDICALYEARS integer
);

DROP TABLE IF EXISTS INPUTTYPE CASCADE;
CREATE TABLE INPUTTYPE (
    TYPEID varchar,
    CONTENT varchar,
    PYM varchar,
    ZJM varchar,
    MARK varchar
);

DROP TABLE IF EXISTS I_BALANCE_DETAIL CASCADE;
CREATE TABLE I_BALANCE_DETAIL (
    BALANCEID varchar,
    ITEMNAME varchar,
    ITEMVALUES varchar
);

DROP TABLE IF EXISTS I_BALANCE_INFO CASCADE;
CREATE TABLE I_BALANCE_INFO (
    ACCOUNTBALANCE numeric,
    ACCOUNTPAY numeric,
    BALANCEID varchar,
    BALANCEINFO varchar,
    BALANCESIGN varchar,
    CARDNO varchar,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    DIAGNOSETIME timestamp,
    DISACOUNTPAY numeric,
    FLAG integer,
    INHOSCHECK varchar,
    INHOSID varchar,
    INVOICEID varchar,
    MEDAREAID varchar,
    MEDICARENO varchar,
    MEDICARETYPE integer,
    MEDTYPE varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    OTHERPAY numeric,
    OUTHOSCHECK varchar,
    PERSONMONEY numeric,
    PERSONTYPE varchar,
    PRE0 numeric,
    PRE1 numeric,
    PRE2 numeric,
    PRE3 numeric,
    PRE4 numeric,
    PRE5 numeric,
    PRE6 varchar,
    PRE7 varchar,
    PRE8 varchar,
    PRE9 varchar,
    REGISTFLOWNO varchar,
    REMARK varchar,
    RETURNMEDNO varchar,
    TOTALMONEY numeric,
    UPLOADSIGN integer,
    MEDBALANCEID varchar,
    ITEM1 varchar,
    ITEM2 varchar
);

DROP TABLE IF EXISTS I_BALANCE_INFODETAIL CASCADE;
CREATE TABLE I_BALANCE_INFODETAIL (
    MEDICARETYPE integer,
    BALANCEID varchar,
    MEDTYPE varchar,
    DETAILID varchar,
    ITEM1 varchar,
    ITEM4 varchar,
    ITEM5 varchar,
    ITEM6 varchar,
    ITEM7 varchar,
    ITEM8 varchar,
    ITEM9 varchar,
    ITEM10 integer,
    ITEM2 varchar,
    ITEM3 varchar,
    ITEM12 integer,
    ITEM13 double precision,
    ITEM14 double precision,
    ITEM15 varchar,
    DETAILTYPE varchar,
    ITEM11 integer,
    ITEM16 varchar,
    ITEM17 varchar,
    ITEM18 varchar,
    ITEM19 varchar,
    ITEM20 double precision,
    ITEM21 varchar,
    ITEM22 varchar,
    ITEM23 varchar
);

DROP TABLE IF EXISTS I_BALANCE_OTHERINFO CASCADE;
CREATE TABLE I_BALANCE_OTHERINFO (
    DIAGNOSEID varchar,
    ITEMNAME varchar,
    ITEMVALUE varchar,
    MEDTYPE integer,
    INVOICEID varchar
);

DROP TABLE IF EXISTS I_BALANCE_OUTINFO CASCADE;
CREATE TABLE I_BALANCE_OUTINFO (
    OPERATORNAME varchar,
    COMPUTERNAME varchar,
    JYBH varchar,
    JYLSH varchar,
    JYYZM varchar,
    JYKZ varchar,
    JYSR varchar,
    RETURNCODE varchar,
    BUSSINESSTYPE varchar,
    PRE1 varchar,
    PRE2 varchar,
    RETURNMSG varchar,
    ICODE varchar,
    OPERATORID varchar,
    PCCODE varchar,
    BUSINESSCODE varchar,
    OPERATORTIME timestamp,
    BALANCEID varchar,
    OUTPROJECT varchar,
    OUTCONTENT varchar,
    BUSSINESSTIME timestamp,
    BUSSINESSFLAG integer
);

DROP TABLE IF EXISTS I_BALANCE_RECORD CASCADE;
CREATE TABLE I_BALANCE_RECORD (
    BALANCEID varchar,
    MEDICARETYPE integer,
    REGISTERTIMES integer,
    INVOICEID varchar,
    CLINICTYPE integer,
    TRANTYPE integer,
    BALANCESIGN integer,
    REFUNDSIGN integer,
    REGISTERNO varchar,
    CARDNO varchar,
    MEDREGISTERNO varchar,
    MEDTRADENO varchar,
    MEDORDERNO varchar,
    OPERATORID varchar,
    MEDTYPE varchar,
    PERSONTYPE varchar,
    MEDICARENO varchar,
    OPERATEDATE timestamp,
    ACCOUNTBALANCE numeric,
    CASHPAY numeric,
    ACCOUNTPAY numeric,
    MEDICAREPAY numeric,
    PREPAY1 numeric,
    PREPAY2 numeric,
    SICKNO varchar,
    SICKNAME varchar,
    PREPAY3 numeric,
    PREPAY4 numeric,
    PREPAY5 numeric,
    PREPAY6 numeric,
    PREPAY7 varchar,
    PREPAY8 varchar,
    PREPAY9 varchar,
    PREPAY0 numeric,
    PREPAY10 varchar,
    PREPAY11 varchar,
    PREPAY12 varchar,
    PREPAY13 varchar,
    PREPAY14 varchar,
    PREPAY15 varchar,
    PREPAY16 varchar,
    PREPAY17 varchar,
    PREPAY18 varchar,
    PREPAY19 varchar,
    PREPAY20 varchar
);

DROP TABLE IF EXISTS I_DETAIL_RELATIONS CASCADE;
CREATE TABLE I_DETAIL_RELATIONS (
    OPTYPE integer,
    REDETAIL_ID varchar,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    OPERATORDATE timestamp,
    MRMO_0 varchar,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS I_ITEMRELATIONJB CASCADE;
CREATE TABLE I_ITEMRELATIONJB (
    ITEMIDHIS varchar,
    ITEMIDMED varchar,
    OPID varchar,
    IMPORTDT timestamp,
    TRANDT timestamp,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    CLINICTYPE integer
);

DROP TABLE IF EXISTS I_ITEMRELATIONYP CASCADE;
CREATE TABLE I_ITEMRELATIONYP (
    MEDICARETYPE integer,
    ITEMIDHIS varchar,
    ITEMIDMED varchar,
    OPID varchar,
    IMPORTDT timestamp,
    TRANDT timestamp,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    CLINICTYPE integer
);

DROP TABLE IF EXISTS I_ITEMRELATIONZL CASCADE;
CREATE TABLE I_ITEMRELATIONZL (
    MEDICARETYPE integer,
    ITEMIDHIS varchar,
    ITEMIDMED varchar,
    OPID varchar,
    IMPORTDT timestamp,
    TRANDT timestamp,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    CLINICTYPE integer
);

DROP TABLE IF EXISTS I_ITEMYP CASCADE;
CREATE TABLE I_ITEMYP (
    ITEMID varchar,
    ITEMNAME varchar,
    SPEC varchar,
    DOSAGETYPE varchar,
    UNIT varchar,
    UNITPRICE numeric,
    SPELLNO varchar,
    ITEMTYPE varchar,
    FEETYPE varchar,
    GRADE varchar,
    PAYRATE varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    PRE4 varchar,
    PRE5 varchar,
    OPID varchar,
    TRANDT timestamp
);

DROP TABLE IF EXISTS I_ITEMZL CASCADE;
CREATE TABLE I_ITEMZL (
    ITEMID varchar,
    ITEMNAME varchar,
    SPEC varchar,
    DOSAGETYPE varchar,
    UNIT varchar,
    UNITPRICE numeric,
    SPELLNO varchar,
    ITEMTYPE varchar,
    FEETYPE varchar,
    GRADE varchar,
    PAYRATE varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    PRE4 varchar,
    PRE5 varchar,
    OPID varchar,
    TRANDT timestamp
);

DROP TABLE IF EXISTS I_NH_BALANCE_INFO CASCADE;
CREATE TABLE I_NH_BALANCE_INFO (
    BALANCEID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    PATIENTNAME varchar,
    SEX varchar,
    AGE integer,
    LINKMODE varchar,
    ADDRESS varchar,
    ENTERHOSDATE timestamp,
    LEAVEHOSDATE timestamp,
    INHOSDAYS integer,
    HOUSEHOLDER varchar,
    RELATION varchar,
    MEDICARENO varchar,
    COUNTYID varchar,
    DISCOUNTRATE numeric,
    ILLNESSID varchar,
    RATIONSTAN numeric,
    SUBSIDYSTAN numeric,
    SELFSTAN numeric,
    CUREWAY varchar,
    CUREDEGREE varchar,
    YEARHOSTIMES integer,
    YEARREDEEM numeric,
    SPECIALCHECKS integer,
    SPECIALCHECKSIN integer,
    TOTAFEE numeric,
    HOSBURDEN numeric,
    HOSBALANCE numeric,
    BLOODFEE numeric,
    BLOODSUBSIDY numeric,
    MEDICARESUBSIDY numeric,
    BOORSUBSIDY numeric,
    LOWSUBSIDY numeric,
    FACTSUBSIDY numeric,
    ISMEDICAREFIVE integer,
    ISMEDICARELOW integer,
    ISMEDICAREBOOR integer,
    ISMEDICAREILL integer,
    ISMEDICAREILL3 integer,
    ISMEDICAREILL13 integer,
    DRUGFEE numeric,
    DRUGFEERATE numeric,
    SELFDRUGFEE numeric,
    SELFDRUGFEERATE numeric,
    STUFFFEE numeric,
    STUFFFEEIN numeric,
    TOTAFEEOUT numeric,
    TOTAFEEIN numeric,
    FLOATSTAN numeric,
    MEDICAREILL3 numeric,
    MEDICAREILL13 numeric,
    MEDICAREILLSUM numeric,
    OPERATORID varchar,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS I_NH_DICT_COUNTY CASCADE;
CREATE TABLE I_NH_DICT_COUNTY (
    COUNTYID varchar,
    SERIALNO integer,
    COUNTYNAME varchar,
    NAME_PYJM varchar,
    DISCOUNTRATE numeric,
    IS_ENABLE integer,
    OPERATORID varchar,
    CREATEDATE timestamp,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS I_NH_DICT_ILLNESS CASCADE;
CREATE TABLE I_NH_DICT_ILLNESS (
    ILLNESSID varchar,
    SERIALNO integer,
    ILLNAME varchar,
    NAME_PYJM varchar,
    RATIONSTAN numeric,
    SUBSIDYSTAN numeric,
    SELFSTAN numeric,
    REMARK varchar,
    OPERATORID varchar,
    CREATEDATE timestamp,
    OPERATEDATE timestamp,
    IS_ENABLE integer
);

DROP TABLE IF EXISTS I_RALATIONINHOSREG CASCADE;
CREATE TABLE I_RALATIONINHOSREG (
    INHOSFLOWNO varchar,
    INHOSID varchar,
    REMARK varchar,
    MEDTYPE varchar
);

DROP TABLE IF EXISTS I_UPLOADSUCCESSRECORDS CASCADE;
CREATE TABLE I_UPLOADSUCCESSRECORDS (
    DATAILID varchar,
    OPERATEDATE timestamp,
    TRANSNUMBER varchar,
    REQUESTNUMBER varchar,
    REMARK integer
);

DROP TABLE IF EXISTS MM_ATTACHMENTINFO CASCADE;
CREATE TABLE MM_ATTACHMENTINFO (
    ATTACHMENTID varchar,
    ATTACHMENTNAME varchar,
    RELATIONID varchar,
    RELATIONNAME varchar,
    RELATIONTYPE varchar,
    FILENO varchar,
    FILEENDDATE timestamp,
    OPERATORID varchar,
    CREATEDATETIME timestamp,
    ISDISABLE integer,
    DISABLETIME timestamp,
    FILED bytea
);

DROP TABLE IF EXISTS MM_GOODSANDTENDERINFO CASCADE;
CREATE TABLE MM_GOODSANDTENDERINFO (
    GOODSID varchar,
    GOODSNAME varchar,
    GENERICNAME varchar,
    GNSPEELNO varchar,
    GNCUSTOMNO varchar,
    REGISTERNAME varchar,
    RNSPEELNO varchar,
    RNCUSTOMNO varchar,
    ITEMSPECIFICATION varchar,
    MANUFACTURERID varchar,
    GSID varchar,
    UNIT varchar,
    USESTATE integer,
    MANAGECATEGORY varchar,
    DOMESTICANDIMPORT varchar,
    YIELDLY varchar,
    USEID varchar,
    ISSTOPSIGNS integer,
    ISWHOLETRACE integer,
    GOODSREMARK varchar,
    SUPPLIERID varchar,
    CONTACTPERSON varchar,
    CONTACTPERSONIDENTITY varchar,
    ADDREASS varchar,
    PHONE varchar,
    ISMULTISTAGEAGENCY integer,
    SUPERIORSUPPLIER varchar,
    MANDATARY varchar,
    MANDATARYIDENTITY varchar,
    MANDATARYPHONE varchar,
    BIDDINGTYPE integer,
    BIDDINGDATE timestamp,
    SUPPLYPRICE numeric,
    ISACCOUNTING integer,
    CHARGECODE varchar,
    DRUGADDRATE varchar,
    RETAILPRICE numeric,
    CHARGESTATE integer,
    FILENO varchar,
    TENDERREMARK varchar,
    VERIFY integer,
    VERIFYTIME timestamp,
    OFFICEID varchar,
    OPERATORID varchar,
    UPDATETIME timestamp,
    ISDISABLE integer,
    DISABLETIME timestamp,
    SUPPLYENDDATE timestamp
);

DROP TABLE IF EXISTS MM_MANUFACTURER CASCADE;
CREATE TABLE MM_MANUFACTURER (
    MANUFACTURERID varchar,
    MANUFACTURERNAME varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    FAXES varchar,
    EMIAL varchar,
    ADDRESS varchar,
    PHONE varchar,
    REMARK varchar,
    OPERATORID varchar,
    CREATEDATETIME timestamp,
    ISDISABLE integer,
    DISABLETIME timestamp
);

DROP TABLE IF EXISTS MM_SUPPLIER CASCADE;
CREATE TABLE MM_SUPPLIER (
    SUPPLIERID varchar,
    SUPPLIERNAME varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    FAXES varchar,
    POSTCODE varchar,
    LEGALPERSON varchar,
    LEAGALPERSONIDENTITY varchar,
    EMIAL varchar,
    REMARK varchar,
    OPERATORID varchar,
    CREATEDATETIME timestamp,
    ISDISABLE integer,
    DISABLETIME timestamp
);

DROP TABLE IF EXISTS MM_USE CASCADE;
CREATE TABLE MM_USE (
    USEID varchar,
    USENAME varchar,
    SPEELNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    ISDISABLE integer,
    DISABLETIME timestamp
);

DROP TABLE IF EXISTS MR_BASEINFO CASCADE;
CREATE TABLE MR_BASEINFO (
    EDUCATIONPHYSICIAN varchar,
    PRACTICEPHYSICIAN varchar,
    CODERS varchar,
    RECORDQUALITY varchar,
    QUALITYCONTROLPHYSICIAN varchar,
    QUALITYCONTROLNURSE varchar,
    QUALITYCONTROLDATE timestamp,
    DISCHARGED varchar,
    RECEIVEMEDICALNAME varchar,
    ISREADMISSION varchar,
    READMISSIONPURPOSE varchar,
    COMASTARTDAY integer,
    COMASTARTHOUR integer,
    COMASTARTMINUTE integer,
    COMAENTDAY integer,
    COMAENTHOUR integer,
    COMAENTMINUTE integer,
    BASEINFOID varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    HEALTHCARD varchar,
    ORGANIZATIONCODE varchar,
    BIRTHWEIGHT numeric,
    ADMISSIONWEIGHT numeric,
    HOMETOWNADDRESS varchar,
    PRESENTADDRESS varchar,
    PRESENTZIPCODE varchar,
    MEDICALPAYMENT varchar,
    MEDICALCODE varchar,
    ADMISSIONOFFICE varchar,
    ADMISSIONWARD varchar,
    SWITCHOFFICE varchar,
    DISCHARGEDDATETIME timestamp,
    DISCHARGEDOFFICE varchar,
    DISCHARGEDWARD varchar,
    PRESENTPHONE varchar,
    ADMISSIONPATHWAY varchar,
    ADMISSIONDATETIME timestamp,
    PATHOLOGYNO varchar,
    PATHOLOGYDIAGNOSIS varchar,
    PATHOLOGYICD varchar,
    ISDRUGALLERGY varchar,
    HOSPITALDAY numeric,
    DIAGNOSIS varchar,
    DIAGNOSISICD varchar,
    EXTERNALCAUSES varchar,
    EXTERNALICD varchar,
    DRUGALLERGY varchar,
    ISAUTOPSY varchar,
    BLOODGROUP varchar,
    RH varchar,
    OFFICEDIRECTOR varchar,
    DIRECTORPHYSICIAN varchar,
    INDICATIONSPHYSICIAN varchar,
    HOSPITALPHYSICIAN varchar,
    RESPONSIBILITYNURSE varchar
);

DROP TABLE IF EXISTS MR_DIAGNOSISINFO CASCADE;
CREATE TABLE MR_DIAGNOSISINFO (
    BASEINFOID varchar,
    ID integer,
    DIAGNOSISTYPE varchar,
    ICDCODE varchar,
    MAINDIAGNOSIS varchar,
    ADMISSIONCONDITION varchar
);

DROP TABLE IF EXISTS MR_SETINFO CASCADE;
CREATE TABLE MR_SETINFO (
    BASEINFOID varchar,
    ID integer,
    SETNAME varchar,
    GROUPNAME varchar,
    SETVALUE varchar
);

DROP TABLE IF EXISTS MR_SETUP CASCADE;
CREATE TABLE MR_SETUP (
    ID varchar,
    SETNAME varchar,
    GROUPNAME varchar,
    SETUPINDEX integer
);

DROP TABLE IF EXISTS MR_SURGERYINFO CASCADE;
CREATE TABLE MR_SURGERYINFO (
    SURGERYDATE varchar,
    LEVEL varchar,
    NAME varchar,
    DOCTOR varchar,
    FIRSTASSISTANT varchar,
    BASEINFOID varchar,
    ID integer,
    SURGERYCODE varchar,
    SECONDASSISTANT varchar,
    HEALLEVEL varchar,
    ANESTHESIA varchar,
    ANESTHESIADOCTOR varchar
);

DROP TABLE IF EXISTS M_MOBILE_EMR CASCADE;
CREATE TABLE M_MOBILE_EMR (
    INHOSID varchar,
    INHOSTIMES integer,
    OPERAOTRID varchar,
    OPERATORTIME timestamp,
    PADCONTENT varchar,
    PADCREATETIME timestamp,
    PADNAMEID varchar,
    PADPATH varchar,
    PADRECORDNO varchar,
    PADTYPE varchar,
    MPADID varchar
);

DROP TABLE IF EXISTS M_PLANMEDIC CASCADE;
CREATE TABLE M_PLANMEDIC (
    ID varchar,
    MDEICCONFINE varchar,
    MEDICTYPE varchar,
    OFFICIAL varchar,
    PATIENTSTATE varchar,
    PATIENTTYPE varchar,
    RATE varchar,
    MAXVALUE integer,
    MINVALUE numeric
);

DROP TABLE IF EXISTS M_TEND_BABY CASCADE;
CREATE TABLE M_TEND_BABY (
    TENDID varchar,
    TENDDETAILID varchar,
    TENDTYPE varchar,
    CRYING varchar,
    SKIN varchar,
    HEAD varchar,
    UMBILICAL varchar,
    FEEDINGVIEWS varchar
);

DROP TABLE IF EXISTS M_TEND_OBSTETRICS CASCADE;
CREATE TABLE M_TEND_OBSTETRICS (
    TENDID varchar,
    TENDDETAILID varchar,
    TENDTYPE varchar,
    PALACEEND varchar,
    UTREUSTEXTURE varchar,
    LIMB varchar,
    LACTATION varchar,
    LOCHIANORMAL varchar,
    LOCHIA varchar,
    FETALHEART varchar,
    FETALMOVEMENT varchar,
    CONTRACTIONSDEGREE varchar,
    CONTRACTIONSINTERMITTENT varchar,
    CONTRACTIONSCONTINUED varchar,
    CERVIX varchar,
    VAGINAWATERCOLOR varchar,
    VAGINAWATERMEASURE varchar,
    VAGINABLEEDINGCOLOR varchar,
    VAGINABLEEDINGMEASURE varchar,
    PERINEALWOUND varchar
);

DROP TABLE IF EXISTS M_TEND_RECORD CASCADE;
CREATE TABLE M_TEND_RECORD (
    AWARENESS varchar,
    BLOODPRESSURE varchar,
    BLOODSATURATION varchar,
    BREATH varchar,
    EATORDRINKAMOUNT varchar,
    EATORDRINKNAME varchar,
    INFUSIONAMOUNT varchar,
    INFUSIONNAME varchar,
    INHALEFOG varchar,
    INHALEOXYGEN varchar,
    INHALESPUTUM varchar,
    INHOSID varchar,
    INHOSTIMES integer,
    LEFTEYERAYL varchar,
    LEFTEYERAYR varchar,
    LINENAME varchar,
    NOTE varchar,
    OPERATORID varchar,
    OPERATORTIME timestamp,
    OUTAMOUNT varchar,
    OUTAMOUNTR varchar,
    OUTNAME varchar,
    PIPELINENAME varchar,
    PULSE varchar,
    PUPILSIZEL varchar,
    PUPILSIZER varchar,
    SKINSTATUS varchar,
    TEMPERATURE varchar,
    TENDNOTE varchar,
    TENDTIME timestamp,
    TENDDAY timestamp,
    TENDTYPE integer,
    ISSUM varchar,
    ASSISBREATH varchar,
    BCOUNT varchar,
    DELOPERATORID varchar,
    DELOPERATORTIME timestamp
);

DROP TABLE IF EXISTS M_TEND_TOTAL CASCADE;
CREATE TABLE M_TEND_TOTAL (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    TENDDATE timestamp,
    TENDTIME varchar,
    TENDDETAILID varchar,
    TENDTYPE varchar,
    HEAT numeric,
    PULSE numeric,
    BREATH numeric,
    BLOODPRESSURE varchar,
    SATURATION varchar,
    STOOLCONSISTENCY varchar,
    STOOLFREQUENCY varchar,
    URINATE varchar,
    INMEASURE varchar,
    INNAME varchar,
    INNAME2 varchar,
    INMEASURE2 varchar,
    INNAME3 varchar,
    INMEASURE3 varchar,
    OUTNAME varchar,
    OUTMEASURE varchar,
    OUTNAME1 varchar,
    OUTMEASURE1 varchar,
    OUTNAME2 varchar,
    OUTMEASURE2 varchar,
    ILLNESSOBEVERANDNURSEEFFECT varchar,
    OPERATORID varchar,
    OPERATORTIME timestamp
);

DROP TABLE IF EXISTS M_TEND_WOMAN CASCADE;
CREATE TABLE M_TEND_WOMAN (
    TENDID varchar,
    TENDDETAILID varchar,
    TENDTYPE varchar,
    VAGINAMEASURE varchar,
    DRAINAGENATURE varchar,
    DRAINAGEMEASURE numeric,
    DRY varchar,
    EXUDATION varchar,
    LIMB varchar,
    STANDUP varchar,
    NAUSEA varchar,
    BELLYACHE varchar,
    HAIRLOSS varchar,
    ORALMUCOSA varchar,
    INJECTIONSITE varchar,
    LEUKOCYTECOUNT varchar
);

DROP TABLE IF EXISTS N04_CHARGE_KIND CASCADE;
CREATE TABLE N04_CHARGE_KIND (
    CHARGEKINDID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CHARGEKIND varchar,
    USECONFINE varchar,
    N04CHARGEKINDID varchar,
    N04CHARGEKIND varchar
);

DROP TABLE IF EXISTS NH_INFO CASCADE;
CREATE TABLE NH_INFO (
    BNW varchar,
    JG varchar,
    JYLY varchar,
    MEDTYPE varchar,
    PRE1 varchar,
    PRE2 varchar,
    PYZJM varchar,
    SPEC varchar,
    UNIT varchar,
    UPDATETIME timestamp,
    XMBM varchar,
    XMLB varchar,
    XMMC varchar,
    ZFBL varchar
);

DROP TABLE IF EXISTS NH_RELATION_INFO CASCADE;
CREATE TABLE NH_RELATION_INFO (
    IMPORTTIME timestamp,
    ITEMIDHIS varchar,
    ITEMIDMED varchar,
    MEDTYPE varchar,
    OPERATORID varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    TRANTIME timestamp
);

DROP TABLE IF EXISTS NH_ZLANDYP_INFO CASCADE;
CREATE TABLE NH_ZLANDYP_INFO (
    INSUREID varchar,
    CLASSNO varchar,
    GRADE varchar,
    NAME varchar,
    SPEC varchar,
    CONF varchar,
    UNIT varchar,
    PRICE numeric,
    EVERYMONEY varchar,
    RATIO numeric,
    ADMINLEVEL varchar,
    ISCLINIC varchar,
    REMARK varchar,
    INPUTPYCODE varchar,
    UPDATE_TIME timestamp,
    INPUTWBCODE varchar,
    APPROVEMAXPRICE varchar
);

DROP TABLE IF EXISTS N_ALLOTMENTCONTROL CASCADE;
CREATE TABLE N_ALLOTMENTCONTROL (
    ALLOTMENTCONTROLID varchar,
    CHANGEWAY varchar,
    NOWDEPARTMENT varchar,
    NOWDUTY varchar,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    ORIGINALDEPARTMENT varchar,
    ORIGINALDUTY varchar,
    REMARK varchar,
    USERID varchar
);

DROP TABLE IF EXISTS N_COMPREHENSIVEASSESSMENT CASCADE;
CREATE TABLE N_COMPREHENSIVEASSESSMENT (
    ASSESSMENTMONTH integer,
    ASSESSMENTYEAR integer,
    ATTENDANCEDAYS double precision,
    COMPREHENSIVEASSESSMENTID varchar,
    NERRORACCIDENT double precision,
    NIGHTSHIFTDAYS double precision,
    OPERATE double precision,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    PEACETIMEWORKPERFORMANCE double precision,
    POSTQUALITYASSESSMENT double precision,
    QUESTIONSTIMES double precision,
    THEORY double precision,
    TOTAL double precision,
    USERID varchar
);

DROP TABLE IF EXISTS N_NERRORENTRY CASCADE;
CREATE TABLE N_NERRORENTRY (
    BEDCODE varchar,
    DIAGNOSE varchar,
    ERRORENTRYID varchar,
    INCIDENT varchar,
    INHOSID varchar,
    ERRORDATE timestamp,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    PNAME varchar,
    PROCESSING varchar,
    USERID varchar
);

DROP TABLE IF EXISTS N_NEXAMREGISTRATION CASCADE;
CREATE TABLE N_NEXAMREGISTRATION (
    ASSESSMENTPEOPLE varchar,
    EXAMDATE timestamp,
    EXAMREGISTRATIONID varchar,
    OPERATESCORE double precision,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    TECHNOLOGYOPERATIONCONTENT varchar,
    THEORETICALKNOWLEDGE varchar,
    THEORYSCORE double precision,
    USERID varchar
);

DROP TABLE IF EXISTS N_NLEARNPMANAGEMENT CASCADE;
CREATE TABLE N_NLEARNPMANAGEMENT (
    AGE integer,
    COMETIME timestamp,
    CONTACTINFO varchar,
    GRADUATESCHOOL varchar,
    "group" varchar,
    LEARNPMANAGEMENTID varchar,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    PRACTICESPECIALTY varchar,
    PRESENTUNIT varchar,
    PROFESSIONCARDCODE varchar,
    REMARK varchar,
    RETURNTIME timestamp,
    USERID varchar,
    ISTATE integer DEFAULT 0
);

DROP TABLE IF EXISTS N_NURSECONTINUEEDUCATION CASCADE;
CREATE TABLE N_NURSECONTINUEEDUCATION (
    AGE integer,
    CONTACTADD varchar,
    CONTACTTEL varchar,
    CONTINUEEDUCATIONID varchar,
    GETCREDIT double precision,
    LEAVETIME timestamp,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    REMARK varchar,
    RETURNTIME timestamp,
    STUDYSITE varchar,
    STUDYSUBJECTS varchar,
    STUDYTIME timestamp,
    STUDYUNIT varchar,
    USERID varchar
);

DROP TABLE IF EXISTS N_NURSEFILES CASCADE;
CREATE TABLE N_NURSEFILES (
    AGE integer,
    CONTACTADD varchar,
    CONTACTTEL varchar,
    DEGREE varchar,
    GRADUATESCHOOL varchar,
    GRADUATETIME timestamp,
    HOSPITALWORKTIME timestamp,
    NOWDEGREE varchar,
    NOWGRADUATESCHOOL varchar,
    NOWGRADUATETIME timestamp,
    NURSEFILESID varchar,
    OPERATORDATE timestamp,
    OPERATORID varchar,
    PERSONALRELATION varchar,
    POSITIONGAINTIME timestamp,
    REMARK varchar,
    RESUME varchar,
    SPECIALTY varchar,
    USERID varchar,
    WORKTIME timestamp
);

DROP TABLE IF EXISTS O_DISINFECTREGISTER CASCADE;
CREATE TABLE O_DISINFECTREGISTER (
    DISINFECTTIME numeric,
    DUTYMANID varchar,
    EFFECTCHECKID varchar,
    CHECKAGE varchar,
    EXISTPROBLEM varchar,
    DISINFECTCHECKNO varchar,
    REGISTERNO varchar,
    REGISTERDATE timestamp,
    DISINFECTUNIT varchar,
    DISINFECTTYPE varchar,
    ADOPTSTEP varchar,
    OPERATORID varchar
);

DROP TABLE IF EXISTS O_DISINFECTTIME CASCADE;
CREATE TABLE O_DISINFECTTIME (
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    DISINFECTTIME numeric,
    DISINFECTTIMENO varchar
);

DROP TABLE IF EXISTS O_DISINFECTUNIT CASCADE;
CREATE TABLE O_DISINFECTUNIT (
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    DISINFECTUNIT varchar,
    ALARMTIME timestamp,
    TOTALTIME timestamp,
    DISINFECTUNITNO varchar
);

DROP TABLE IF EXISTS O_EFFECTCHECK CASCADE;
CREATE TABLE O_EFFECTCHECK (
    EFFECT varchar,
    EFFECTCHECKID varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS O_LIQUIDMETE CASCADE;
CREATE TABLE O_LIQUIDMETE (
    NOTEID varchar,
    INHOSID varchar,
    INITEM varchar,
    INNUM numeric,
    INUNIT varchar,
    OPERATEDTIME timestamp,
    OUTITEM varchar,
    OUTNUM numeric,
    OUTUNIT varchar
);

DROP TABLE IF EXISTS O_LUMINOSITY CASCADE;
CREATE TABLE O_LUMINOSITY (
    ASTIGMOMETER varchar,
    DIOPTER varchar,
    ID integer,
    MARK varchar
);

DROP TABLE IF EXISTS O_OPERATIONAPPLICATION CASCADE;
CREATE TABLE O_OPERATIONAPPLICATION (
    AFTERDIAGNOSEID varchar,
    AFTERDIAGNOSENAME varchar,
    APPLYTIME timestamp,
    ARRANGEID varchar,
    ARRANGETIME timestamp,
    ATTENDINGDOCTORID varchar,
    BEFOREDIAGNOSEID varchar,
    BEFOREDIAGNOSENAME varchar,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    EXAMERID varchar,
    EXAMIDEA varchar,
    EXAMSTATE integer,
    EXAMTIME timestamp,
    FIRSTASSISTANT varchar,
    FIRSTCIRCUIT varchar,
    FIRSTNARCOSISDOCTOR varchar,
    FIRSTOPERATIONID varchar,
    FIRSTOPERATIONNAME varchar,
    FIRSTWASHNURSE varchar,
    INHOSID varchar,
    NARCOSISARRANGEID varchar,
    NARCOSISARRANGETIME timestamp,
    NARCOSISTYPE varchar,
    NARCOSISTYPEID varchar,
    OFFICEID varchar,
    OPERATIONOFFICE varchar,
    OPERATIONDEGREE integer,
    OPERATIONDOCTOR varchar,
    OPERATIONEDTIME timestamp,
    OPERATIONNO varchar,
    OPERATIONSPACE varchar,
    PROPOSERID varchar,
    REMARK varchar,
    SECONDASSISTANT varchar,
    SECONDCIRCUIT varchar,
    SECONDNARCOSISDOCTOR varchar,
    SECONDOPERATIONID varchar,
    SECONDOPERATIONNAME varchar,
    SECONDWASHNURSE varchar,
    STATE integer,
    THREEOPERATIONID varchar,
    THREEOPERATIONNAME varchar,
    PLANOPERATIONTIME timestamp,
    PARENTNO integer,
    CHILDNO integer,
    THIRDASSISTANT varchar,
    FOURTHASSISTANT varchar,
    VISITORS varchar,
    ISINVALID integer,
    INDICATIONS varchar,
    DELIVERYTYPE integer,
    INCISIONLEVEL1 varchar,
    INCISIONLEVEL2 varchar,
    INCISIONLEVEL3 varchar,
    OPERATIONSTARTTIME timestamp,
    OPERATIONENDTIME timestamp
);

DROP TABLE IF EXISTS O_OPERATIONCHANGE CASCADE;
CREATE TABLE O_OPERATIONCHANGE (
    BEDID varchar,
    CLINICID varchar,
    INHOSID varchar,
    PATIENTNAME varchar,
    AGE integer,
    SEX varchar,
    XRAYNO integer,
    OCCUPATION varchar,
    REGISTERLOCUS varchar,
    DIAGNOSEID varchar,
    OPERATIONNAMEID varchar,
    FIRSTASSISTANT varchar,
    SECONDASSISTANT varchar,
    WASHNURSE varchar,
    SECONDWASHNURSE varchar,
    HOCUSTYPE varchar,
    HOCUSDOCTOR varchar,
    SECONDHOCUSDOCTOR varchar,
    OPERATEDTIME timestamp,
    DOCTORINCHARGEID varchar,
    OPERATORID varchar,
    EXAMSTATE integer,
    APPLYTIME timestamp,
    EXAMERID varchar,
    EXAMTIME timestamp,
    CHANGENO varchar,
    STATE integer,
    OPERATIONNO varchar,
    OFFICEID varchar,
    SICKROOM varchar,
    OPERATIONDOCTORID varchar,
    OPERATIONOFFICEID varchar
);

DROP TABLE IF EXISTS O_OPERATIONGOODS CASCADE;
CREATE TABLE O_OPERATIONGOODS (
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    GOODSNAME varchar,
    OPERATIONGOODSNO varchar,
    TYPE varchar
);

DROP TABLE IF EXISTS O_OPERATIONINFORM CASCADE;
CREATE TABLE O_OPERATIONINFORM (
    REGISTERLOCUS varchar,
    DIAGNOSEID varchar,
    OPERATIONNAMEID varchar,
    OPERATIONDOCTORID varchar,
    OPERATIONINFORMNO varchar,
    OPERATIONNO varchar,
    OFFICEID varchar,
    SICKROOM varchar,
    BEDID varchar,
    CLINICID varchar,
    INHOSID varchar,
    PATIENTNAME varchar,
    AGE integer,
    SEX varchar,
    XRAYNO integer,
    OCCUPATION varchar,
    OPERATEDTIME timestamp,
    ATTENDINGDOCTORID varchar,
    PROPOSERID varchar,
    EXAMSTATE integer,
    OPERATIONOFFICEID varchar,
    APPLYTIME timestamp,
    EXAMERID varchar,
    EXAMTIME timestamp,
    STATE integer,
    OPERATIONDOCTOR varchar,
    NARCOSISDOCTOR varchar,
    NARCOSISDOCTOR2 varchar,
    ASSISTANT1 varchar,
    ASSISTANT2 varchar,
    WASHNURSE varchar,
    WASHNURSE2 varchar,
    NARCOSISTYPE varchar,
    EXAMER varchar,
    REMARK varchar
);

DROP TABLE IF EXISTS O_OPERATIONREGISTER CASCADE;
CREATE TABLE O_OPERATIONREGISTER (
    OPERATIONCHECKNO varchar,
    OPERATIONNO varchar,
    INHOSID varchar,
    CLINICID varchar,
    PATIENTNAME varchar,
    OFFICEID varchar,
    SEX varchar,
    AGE numeric,
    HOCUSDOCTOR varchar,
    SECONDHOCUSDOCTOR varchar,
    CIRCUIT varchar,
    SECONDCIRCUIT varchar,
    WASHNURSE varchar,
    SECONDWASHNURSE varchar,
    FIRSTASSISTANT varchar,
    SECONDASSISTANT varchar,
    DOCTORINCHARGEID varchar,
    OPERATORID varchar,
    OPERATEDTIME timestamp,
    REGISTERDATE timestamp,
    OPERATIONOFFICEID varchar,
    OPERATIONNAMEID varchar,
    DIAGNOSEAFTERID varchar,
    OPERATIONDOCTORID varchar,
    HOCUSTYPE varchar,
    OPERATIONSATE integer
);

DROP TABLE IF EXISTS O_OPERATIONSPACE CASCADE;
CREATE TABLE O_OPERATIONSPACE (
    OFFICEID varchar,
    OPERATIONSPACE varchar,
    SPACESATE integer
);

DROP TABLE IF EXISTS O_OPERATION_GOODS CASCADE;
CREATE TABLE O_OPERATION_GOODS (
    ORDERID varchar,
    OPERATIONNAME varchar,
    BEFORESNUM integer,
    AFTERSNUM integer,
    OPERATIONNO varchar,
    OPERATIONGOODSNO varchar,
    GOODSNAME varchar
);

DROP TABLE IF EXISTS O_OPERATION_MAN CASCADE;
CREATE TABLE O_OPERATION_MAN (
    OPERATIONNO varchar,
    INHOSID varchar,
    OPERATIONNAMEID varchar,
    RECORDID varchar,
    CHECKAGEID varchar,
    CIRCUIT varchar,
    CARRYON varchar,
    WASHNURSE varchar,
    AUDITINGSIGN varchar,
    BEDID varchar,
    OPERATEDTIME timestamp
);

DROP TABLE IF EXISTS O_OPERATION_MODRECORD CASCADE;
CREATE TABLE O_OPERATION_MODRECORD (
    OPERATIONNO varchar,
    INHOSID varchar,
    ITEM varchar,
    OLDVALUE varchar,
    NEWVALUE varchar,
    MODTIME timestamp,
    OPERATOR varchar,
    LID varchar
);

DROP TABLE IF EXISTS O_OPER_SUMMARY CASCADE;
CREATE TABLE O_OPER_SUMMARY (
    TYPE varchar,
    ITEMID varchar
);

DROP TABLE IF EXISTS PER_BONUSALLOT_DETAIL CASCADE;
CREATE TABLE PER_BONUSALLOT_DETAIL (
    BONUSID varchar,
    HEADID integer,
    ACCOUNTTYPE integer,
    NIGHTGRADEAMOUNT numeric,
    MIDDLEGRADEAMOUNT numeric,
    DAYGRADEAMOUNT numeric,
    TREATGRADEAMOUNT numeric,
    ALLGRADEAMOUNT numeric,
    HEADAMOUNT numeric,
    HEADMONEY numeric,
    HEADBONUS numeric,
    HEADBONUSPOR numeric,
    BONUSMONEY numeric,
    BONUSGRADES integer,
    EXPCODE integer
);

DROP TABLE IF EXISTS PER_BONUSALLOT_PLANS CASCADE;
CREATE TABLE PER_BONUSALLOT_PLANS (
    PLANID varchar,
    FORMSID integer,
    HEADID integer,
    BONUSOBJ varchar,
    BONUSOBJSTYLE integer,
    PLANNAME varchar,
    PLANTYPE varchar,
    CONSULTVALUE numeric,
    LOSSADDVALUE numeric,
    PLANVALUE numeric,
    PLANLEVEL integer,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    CODENO varchar,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS PER_BONUSALLOT_RECORD CASCADE;
CREATE TABLE PER_BONUSALLOT_RECORD (
    BONUSID varchar,
    BGMONTH varchar,
    FORMSID integer,
    DEPARTMENTID varchar,
    STARTTIME timestamp,
    ENDTIME timestamp,
    BONUSOBJECTCODE varchar,
    BONUSOBJECTNAME varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    COMMITFLAG integer,
    COMMITPERSON varchar,
    COMMITTIME timestamp,
    AUDITINGFLAG integer,
    AUDITINGPERSON varchar,
    AUDITINGTIME timestamp,
    GATHERFLAG integer,
    GATHERPERSON varchar,
    GATHERTIME timestamp,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS PER_BONUSGATHER_DETAIL CASCADE;
CREATE TABLE PER_BONUSGATHER_DETAIL (
    BONUSGATHERID varchar,
    BONUSOBJECTCODE varchar,
    BONUSOBJECTNAME varchar,
    HEADID integer,
    ITEMBONUS numeric,
    ITEMSUMAMOUNT numeric,
    ITEMBONUSPOR numeric,
    ITEMSUMMONEY numeric,
    BONUSSUMMONEY numeric,
    BONUSALLOTMONEY numeric,
    FORMSNAME varchar,
    BONUSMONTH varchar,
    FORMSHEAD varchar,
    ITEMSUM varchar,
    BONUSSUM varchar
);

DROP TABLE IF EXISTS PER_BONUSGATHER_RECORD CASCADE;
CREATE TABLE PER_BONUSGATHER_RECORD (
    BONUSGATHERID varchar,
    FORMSID integer,
    BGMONTH varchar,
    STARTTIME timestamp,
    ENDTIME timestamp,
    BONUSSUMMONEY numeric,
    OPERATOR varchar,
    OPERATEDATE timestamp,
    AUDITINGFLAG integer,
    AUDITINGPERSON varchar,
    AUDITINGTIME timestamp,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS PER_BONUSOBJECT CASCADE;
CREATE TABLE PER_BONUSOBJECT (
    OBJECTTYPE integer,
    FORMSID integer,
    HEADID integer,
    BONUSOBJECT varchar
);

DROP TABLE IF EXISTS PER_EXPRESSIONS CASCADE;
CREATE TABLE PER_EXPRESSIONS (
    EXPID integer,
    SERIALNO integer,
    EXPNAME varchar,
    EXPDETAIL varchar,
    EXPCLASS varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    CODENO varchar,
    STROKENO varchar,
    COMMENTARY varchar,
    EXPCODE integer
);

DROP TABLE IF EXISTS PER_FORMS_HEAD CASCADE;
CREATE TABLE PER_FORMS_HEAD (
    FORMSID integer,
    FORMSNAME varchar,
    HEADID integer,
    HEADNAME varchar,
    CODENO varchar,
    CUSTOMNO varchar,
    SPELLNO varchar,
    STORKENO varchar,
    ENCOURAGEMENTCHARGE numeric,
    ENCOURAGEMENTPOR numeric,
    ACCOUNTTYPE integer,
    STOPFLAG integer,
    CREATEOPERATORID varchar,
    CREATEDATE timestamp,
    EXPCODE integer,
    COMMENTARY varchar,
    SERIALNO integer,
    FORMSHEAD varchar,
    DISABLED varchar,
    STICKDATE timestamp,
    INPUTCODE varchar,
    PYCODE varchar,
    WBCODE varchar,
    BONUSMONTH varchar
);

DROP TABLE IF EXISTS PER_FORMS_TITLE CASCADE;
CREATE TABLE PER_FORMS_TITLE (
    FORMSID integer,
    FORMSNAME varchar,
    FORMSCLASS varchar,
    FORMSMETHOD varchar,
    CODENO varchar,
    CUSTOMNO varchar,
    SPELLNO varchar,
    STORKENO varchar,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS PER_HEADITEMRELATIONS CASCADE;
CREATE TABLE PER_HEADITEMRELATIONS (
    FORMSID integer,
    HEADID integer,
    ITEMID varchar,
    AMOUNT numeric
);

DROP TABLE IF EXISTS PER_PARAMETERS CASCADE;
CREATE TABLE PER_PARAMETERS (
    PARAMID varchar,
    PARAMNAME varchar,
    PARAMSTYPE varchar,
    CONSULTVALUE numeric,
    LOSSADDVALUE numeric,
    PARAMVALUE varchar,
    PARAMLEVEL varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    CODENO varchar,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS PRS_DELIVERDRAW_LIST CASCADE;
CREATE TABLE PRS_DELIVERDRAW_LIST (
    AMOUNT integer,
    BATCHSERIAL varchar,
    DELIVERDRAWNO varchar,
    DESINFECTIONPRICE numeric,
    MONEY numeric,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    SMALLNO integer,
    DRAWAMOUNT integer,
    SELECTSTATE smallint
);

DROP TABLE IF EXISTS PRS_DELIVERDRAW_RECORD CASCADE;
CREATE TABLE PRS_DELIVERDRAW_RECORD (
    AUDITINGOPERATORID varchar,
    AUDITINGSTATE integer,
    AUDITINGTIME timestamp,
    BELONGOFFICEID varchar,
    DELIVERDRAWNO varchar,
    MARK varchar,
    OFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATETIME timestamp,
    OPERATORID varchar,
    STOREROOMID varchar,
    TYPE varchar,
    DRAWSTATE integer,
    DELIVERNO varchar
);

DROP TABLE IF EXISTS PRS_DESINFECTION CASCADE;
CREATE TABLE PRS_DESINFECTION (
    AMOUNT integer,
    AUDITINGOPERATORID varchar,
    AUDITINGSTATE integer,
    AUDITINGTIME timestamp,
    BELONGOFFICEID varchar,
    BOILERNO varchar,
    BOILERTIME integer,
    DESINFECTIONEFFECT varchar,
    DESINFECTIONMODE varchar,
    DESINFECTIONNO varchar,
    DESINFECTIONPRICE numeric,
    DESINFECTIONRECORDNO varchar,
    DESINFECTIONRECORDSMALLNO integer,
    DESINFECTIONSMALLNO integer,
    DESINFECTIONTIME integer,
    ENDTIME timestamp,
    MARK varchar,
    MONEY numeric,
    OPERATETIME timestamp,
    OPERATORID varchar,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    STARTTIME timestamp,
    STOREROOMID varchar,
    SELECTSTATE smallint
);

DROP TABLE IF EXISTS PRS_DESINFECTIONEFFECT CASCADE;
CREATE TABLE PRS_DESINFECTIONEFFECT (
    EFFECTID varchar,
    EFFECT varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS PRS_DESINFECTIONFEE CASCADE;
CREATE TABLE PRS_DESINFECTIONFEE (
    DESINFECTIONNO varchar,
    PACKAGEID integer,
    DESINFECTIONPRICE numeric,
    AMOUNT integer,
    MONEY numeric,
    STOREROOMID varchar,
    OFFICEID varchar,
    BATCHSERIAL varchar,
    PACKAGESOURCE varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS PRS_DESINFECTIONSTATE CASCADE;
CREATE TABLE PRS_DESINFECTIONSTATE (
    STATEID varchar,
    STATE varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS PRS_DESINFECTION_DETAIL CASCADE;
CREATE TABLE PRS_DESINFECTION_DETAIL (
    DESINFECTIONNO varchar,
    DESINFECTIONSMALLNO integer,
    AMOUNT integer,
    STOREROOMAMOUNT integer,
    COMMENTARY varchar,
    DESINFECTIONMODE varchar,
    DESINFECTIONPRICE numeric,
    PACKAGEID integer,
    MONEY numeric,
    STOREROOMID varchar,
    OFFICEID varchar,
    DESINFECTIONEFFECT varchar,
    DESINFECTIONSTATE varchar
);

DROP TABLE IF EXISTS PRS_DESINFECTION_MANAGE CASCADE;
CREATE TABLE PRS_DESINFECTION_MANAGE (
    AMOUNT integer,
    BELONGOFFICEID varchar,
    DESINFECTIONNO varchar,
    DESINFECTIONPRICE numeric,
    DESINFECTIONSMALLNO integer,
    MONEY numeric,
    OPERATEDATE timestamp,
    PACKAGEID integer,
    PACKSTATE integer,
    PROVIDEPRICE numeric,
    STOREROOMID varchar,
    ADDSTATE integer
);

DROP TABLE IF EXISTS PRS_DESINFECTION_RECORD CASCADE;
CREATE TABLE PRS_DESINFECTION_RECORD (
    DESINFECTIONNO varchar,
    COMMENTARY varchar,
    DESINFECTIONEFFECT varchar,
    DESINFECTIONSTATE varchar,
    ENDTIME timestamp,
    OFFICEID varchar,
    STOREROOMID varchar,
    PACKAGESOURCE varchar,
    RESPONSIBILITYPERSON varchar,
    STARTTIME timestamp,
    DESINFECTIONTIME integer,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    AUDITINGFLAG integer,
    AUDITINGPERSON varchar,
    AUDITINGTIME timestamp
);

DROP TABLE IF EXISTS PRS_INOUTBORROWDETAIL CASCADE;
CREATE TABLE PRS_INOUTBORROWDETAIL (
    EXCHANGENO varchar,
    EXCHANGESMALLNO integer,
    BATCHSERIAL varchar,
    AMOUNT integer,
    PROVIDEPRICE numeric,
    DESINFECTIONPRICE numeric,
    MONEY numeric,
    PACKAGEID integer,
    RETURNAMOUNT integer,
    SELECTSTATE smallint
);

DROP TABLE IF EXISTS PRS_INOUTBORROWRECORD CASCADE;
CREATE TABLE PRS_INOUTBORROWRECORD (
    EXCHANGENO varchar,
    ACCEPTPERSON varchar,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    EXCHANGEMODE varchar,
    EXCHANGESTATE integer,
    EXCHANGEDATE timestamp,
    EXCHANGETIME timestamp,
    MARK varchar,
    OFFICEID varchar,
    STOREROOMID varchar,
    TABLEMAKERID varchar,
    RETURNSTATE integer,
    BORROWRENO varchar
);

DROP TABLE IF EXISTS PRS_LAUNDER CASCADE;
CREATE TABLE PRS_LAUNDER (
    AMOUNT integer,
    AUDITINGOPERATORID varchar,
    AUDITINGTIME timestamp,
    BELONGOFFICEID varchar,
    DESINFECTIONNO varchar,
    DESINFECTIONPRICE numeric,
    DESINFECTIONSMALLNO integer,
    LAUNDERNO varchar,
    MARK varchar,
    MONEY numeric,
    OPERATEDATE timestamp,
    OPERATETIME timestamp,
    OPERATORID varchar,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    LAUNDERSMALLNO integer,
    STOREROOMID varchar,
    LAUNDERSTATE integer,
    STORAGEAMOUNT integer,
    SELECTSTATE smallint
);

DROP TABLE IF EXISTS PRS_PACK CASCADE;
CREATE TABLE PRS_PACK (
    AMOUNT integer,
    AUDITINGOPERATORID varchar,
    AUDITINGTIME timestamp,
    BELONGOFFICEID varchar,
    DESINFECTIONNO varchar,
    DESINFECTIONPRICE numeric,
    DESINFECTIONSMALLNO integer,
    MARK varchar,
    MONEY numeric,
    OPERATEDATE timestamp,
    OPERATETIME timestamp,
    OPERATORID varchar,
    PACKAGEID integer,
    PACKNO varchar,
    PROVIDEPRICE numeric,
    PACKSMALLNO integer,
    STOREROOMID varchar,
    PACKSTATE integer,
    SELECTSTATE smallint
);

DROP TABLE IF EXISTS PRS_PACKAGECOUNTSTORAGE CASCADE;
CREATE TABLE PRS_PACKAGECOUNTSTORAGE (
    AMOUNT integer,
    OFFICEID varchar,
    PACKAGEID integer,
    PUTPLACE varchar,
    STORAGELOWERLIMIT integer,
    STORAGEUPERLIMIT integer
);

DROP TABLE IF EXISTS PRS_PACKAGEDESINFECTION CASCADE;
CREATE TABLE PRS_PACKAGEDESINFECTION (
    AMOUNT integer,
    DESINFECTIONSOURCE varchar,
    MONEY numeric,
    OFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    PACKAGEID integer
);

DROP TABLE IF EXISTS PRS_PACKAGEDICTIONARY_DETAIL CASCADE;
CREATE TABLE PRS_PACKAGEDICTIONARY_DETAIL (
    PACKAGEID integer,
    SPECS varchar,
    UNIT varchar,
    PROVIDEPRICE numeric,
    PACKAGEDETAILID varchar,
    LEECHDOMNO varchar,
    MATERIALTYPE varchar,
    PACK varchar,
    APPENDPRICE numeric,
    AMOUNT numeric
);

DROP TABLE IF EXISTS PRS_PACKAGEINITIALIZE CASCADE;
CREATE TABLE PRS_PACKAGEINITIALIZE (
    AMOUNT integer,
    BATCHSERIAL varchar,
    DESINFECTIONPRICE numeric,
    INITIALIZENO varchar,
    MONEY numeric,
    OFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    STOREROOMID varchar,
    VALIDITYDATE timestamp,
    BELONGOFFICEID varchar
);

DROP TABLE IF EXISTS PRS_PACKAGEINSTORAGE_DETAIL CASCADE;
CREATE TABLE PRS_PACKAGEINSTORAGE_DETAIL (
    PACKAGEINSTORAGENO varchar,
    SMALLPACKAGEINSTORAGENO integer,
    PACKAGEID integer,
    BATCHSERIAL varchar,
    PROVIDEPRICE numeric,
    DESINFECTIONPRICE numeric,
    AMOUNT integer,
    INVALIDATIONDATE timestamp
);

DROP TABLE IF EXISTS PRS_PACKAGEINSTORAGE_RECORD CASCADE;
CREATE TABLE PRS_PACKAGEINSTORAGE_RECORD (
    PACKAGEINSTORAGENO varchar,
    INSTORAGEMODE varchar,
    STOREROOMID varchar,
    PACKAGEDATE timestamp,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    ACCOUNTANT varchar,
    AUDITINGFLAG integer,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    COMMENTARY varchar,
    BELONGOFFICEID varchar
);

DROP TABLE IF EXISTS PRS_PACKAGELISTSTORAGE CASCADE;
CREATE TABLE PRS_PACKAGELISTSTORAGE (
    AMOUNT integer,
    BATCHSERIAL varchar,
    DESINFECTIONPRICE numeric,
    OFFICEID varchar,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    BELONGOFFICEID varchar,
    VALIDITYDATE timestamp
);

DROP TABLE IF EXISTS PRS_PACKAGEMEDICINESTORE CASCADE;
CREATE TABLE PRS_PACKAGEMEDICINESTORE (
    PACKAGEID integer,
    PACKBATCHSERIAL varchar,
    STOREBATCHSERIAL varchar,
    LEECHDOMNO varchar,
    STOREROOMID varchar,
    AMOUNT integer
);

DROP TABLE IF EXISTS PRS_PACKAGESTOREROOMSTORAGE CASCADE;
CREATE TABLE PRS_PACKAGESTOREROOMSTORAGE (
    AMOUNT integer,
    BATCHSERIAL varchar,
    DESINFECTIONPRICE numeric,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    PUTPLACE varchar,
    STOREROOMID varchar,
    BELONGOFFICEID varchar,
    VALIDITYDATE timestamp
);

DROP TABLE IF EXISTS PRS_PACKEXCHANGE CASCADE;
CREATE TABLE PRS_PACKEXCHANGE (
    AUDITINGOPERATORID varchar,
    AUDITINGTIME timestamp,
    BELONGOFFICEID varchar,
    EXCHANGENO varchar,
    OPERATORID varchar,
    EXCHANGESTATE integer,
    EXCHANGEDATE timestamp,
    EXCHANGETIME timestamp,
    EXISTINGOFFICEID varchar,
    MARK varchar,
    ORIGINALOFFICEID varchar,
    EXCHANGEOPERATORID varchar
);

DROP TABLE IF EXISTS PRS_PACKEXCHANGELIST CASCADE;
CREATE TABLE PRS_PACKEXCHANGELIST (
    AMOUNT integer,
    BATCHSERIAL varchar,
    DESINFECTIONPRICE numeric,
    EXCHANGENO varchar,
    EXCHANGESMALLNO numeric,
    MONEY numeric,
    PACKAGEID integer,
    PROVIDEPRICE numeric
);

DROP TABLE IF EXISTS PRS_UNPACKAGE_DETAIL CASCADE;
CREATE TABLE PRS_UNPACKAGE_DETAIL (
    UNPACKAGENO varchar,
    UNPACKAGESMALLNO integer,
    BATCHSERIALNO varchar,
    PACKAGEID integer,
    AMOUNT integer,
    PROVIDEPRICE numeric,
    DESINFECTIONPRICE numeric
);

DROP TABLE IF EXISTS PRS_UNPACKAGE_RECORD CASCADE;
CREATE TABLE PRS_UNPACKAGE_RECORD (
    UNPACKAGENO varchar,
    STOREROOMID varchar,
    TABLEMAKERID varchar,
    UNPACKAGEDATE timestamp,
    AUDITINGFLAG integer,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    ACCOUNTANT varchar,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS P_CLINICLEECHDOMCHANGE_RECORD CASCADE;
CREATE TABLE P_CLINICLEECHDOMCHANGE_RECORD (
    DETAILACCOUNTID varchar,
    OLDLEECHDOMNO varchar,
    NEWLEECHDOMNO varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    BALANCEMONEY numeric,
    SERIALNO integer
);

DROP TABLE IF EXISTS P_CLINICPHARMACYDAYSALESTAT CASCADE;
CREATE TABLE P_CLINICPHARMACYDAYSALESTAT (
    ID varchar,
    PHARMACYID varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    CLINICOPERATORID varchar,
    CLINICOPERATEDATE timestamp,
    SUMMARK integer,
    XCYMONEY numeric,
    ZCYMONEY numeric,
    YBMONEY numeric,
    TYWTFMONEY numeric,
    WFYTFMONEY numeric
);

DROP TABLE IF EXISTS P_DIAGSENDLEECHDOM CASCADE;
CREATE TABLE P_DIAGSENDLEECHDOM (
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    EXECPHARMACYID varchar,
    REGISTEROFFICEID varchar,
    LEECHDOMSTATE numeric,
    SERIALNO integer,
    CURRENTINHOSMARK integer,
    BILLOFOFFICEID varchar,
    OPERATORID varchar,
    TOTALMONEY numeric,
    AMOUNT numeric,
    UNITPRICE numeric,
    OPERATEDATE timestamp,
    DOSAGE numeric,
    ECIPEOPERATORID varchar,
    DIAGNOSEID varchar,
    ECIPEOPERATEDATE timestamp,
    CLINICDOCTORID varchar,
    DOSAGEPHYSICIANID varchar,
    SUMMARY varchar,
    ID varchar,
    ECIPESTOREROOMID varchar,
    DOSAGETIME timestamp
);

DROP TABLE IF EXISTS P_DOSAGE CASCADE;
CREATE TABLE P_DOSAGE (
    DETAILACCOUNTID varchar,
    PHARMACYID varchar,
    WINDOWID varchar,
    DOSAGESTATE varchar,
    OPERATORID varchar,
    OPERATETIME timestamp,
    PRINTSTATE varchar
);

DROP TABLE IF EXISTS P_DOSAGECOMPLETE CASCADE;
CREATE TABLE P_DOSAGECOMPLETE (
    DETAILACCOUNTID varchar,
    PHARMACYID varchar,
    WINDOWID varchar,
    DOSAGESTATE varchar,
    OPERATORID varchar,
    OPERATETIME timestamp,
    PHARMARYWINDOWID varchar
);

DROP TABLE IF EXISTS P_INHOSSENDLEECHDOM CASCADE;
CREATE TABLE P_INHOSSENDLEECHDOM (
    ID numeric,
    INHOSID varchar,
    DETAILACCOUNTID varchar,
    EXECPHARMACYID varchar,
    LEECHDOMSTATE numeric,
    DOSAGEPHYSICIANID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    CURRENTINHOSMARK numeric,
    LEECHDOMNO varchar,
    UNITPRICE numeric,
    AMOUNT integer,
    MONEY numeric,
    DOSAGE integer,
    BILLOFOFFICEID varchar,
    BILLOFDOCTORID varchar,
    ECIPESTOREROOMID varchar,
    OCCUROFFICEID varchar,
    ECIPEOPERATEDATE timestamp,
    ECIPEOPERATORID varchar,
    LEAVEHOSLEECHDOM integer,
    BILLOFOFFICENAME varchar,
    SENDLEECHDOMOFFICEID varchar,
    ISCHANGEPHARMACY integer,
    APPLYID varchar,
    LEECHSOURCETYPE varchar,
    EXECTYPE varchar,
    SERIALNO integer,
    FREQ varchar,
    DOSE numeric,
    DOSEUNIT varchar
);

DROP TABLE IF EXISTS P_LEAVEHOSSENDLEECHDOM CASCADE;
CREATE TABLE P_LEAVEHOSSENDLEECHDOM (
    ID numeric,
    INHOSID varchar,
    DETAILACCOUNTID varchar,
    EXECPHARMACYID varchar,
    LEECHDOMSTATE numeric,
    DOSAGEPHYSICIANID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    CURRENTINHOSMARK numeric,
    LEECHDOMNO varchar,
    UNITPRICE numeric,
    MONEY numeric,
    DOSAGE integer,
    BILLOFOFFICEID varchar,
    BILLOFDOCTORID varchar,
    ECIPESTOREROOMID varchar,
    OCCUROFFICEID varchar,
    ECIPEOPERATEDATE timestamp,
    ECIPEOPERATORID varchar,
    LEAVEHOSLEECHDOM integer,
    SENDLEECHDOMOFFICEID varchar,
    ISCHANGEPHARMACY integer,
    OFFICESENDLEENUM varchar,
    SENDLEECHDOMPHARMACYID varchar,
    LEECHSOURCETYPE varchar,
    EXECTYPE varchar,
    AMOUNT integer,
    SERIALNO integer,
    FREQ varchar,
    DOSE numeric,
    DOSEUNIT varchar,
    DIAGNOSEID varchar,
    CLINICDOCTORID varchar,
    TOTALMONEY numeric,
    REGISTEROFFICEID varchar
);

DROP TABLE IF EXISTS P_LEAVELEECHDOMCHANGE_RECORD CASCADE;
CREATE TABLE P_LEAVELEECHDOMCHANGE_RECORD (
    BALANCEMONEY numeric,
    DETAILACCOUNTID varchar,
    INHOSID varchar,
    NEWLEECHDOMNO varchar,
    OLDLEECHDOMNO varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS P_LEECHDOMCHANGE CASCADE;
CREATE TABLE P_LEECHDOMCHANGE (
    OLDLEECHDOMNO varchar,
    NEWLEECHDOMNO varchar
);

DROP TABLE IF EXISTS P_LEECHDOMCHANGE_RECORD CASCADE;
CREATE TABLE P_LEECHDOMCHANGE_RECORD (
    INHOSID varchar,
    DETAILACCOUNTID varchar,
    OLDLEECHDOMNO varchar,
    NEWLEECHDOMNO varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    BALANCEMONEY numeric
);

DROP TABLE IF EXISTS P_LEECHDOMECIPEINFO CASCADE;
CREATE TABLE P_LEECHDOMECIPEINFO (
    REGISTERID varchar,
    ECIPENUM varchar,
    DETAILNO varchar,
    DIAGNOSEID varchar,
    LEECHDOMNO varchar,
    UNITPRICE numeric,
    AMOUNT numeric,
    DOSAGE numeric,
    MONEY numeric,
    SUMMARY varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    RECORDSTATE integer,
    STOREROOMID varchar
);

DROP TABLE IF EXISTS P_OFFICEINFUSIONSUM CASCADE;
CREATE TABLE P_OFFICEINFUSIONSUM (
    OFFICEID varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    STARTTIME timestamp,
    ENDTIME timestamp,
    SUMSTATE varchar
);

DROP TABLE IF EXISTS P_PHARMACYACCOUNTDETAILS CASCADE;
CREATE TABLE P_PHARMACYACCOUNTDETAILS (
    DETAILID integer,
    STARTTIME timestamp,
    ENDTIME timestamp,
    VOUCHERNO integer,
    SUMMARY varchar,
    BORROWMONEY numeric,
    LEADMONEY numeric,
    BORROWING varchar,
    BALANCEMONEY numeric,
    OPERATEDYEAR varchar,
    PHARMACYID varchar,
    PAYMENTDATE timestamp,
    OPERATORID varchar,
    SUBSYSTEM varchar,
    VOUCHERTYPE varchar,
    INVENTORYSTATE varchar,
    SHOWBORROW varchar,
    SHOWLEAD varchar
);

DROP TABLE IF EXISTS P_PHARMACYREQULEECH CASCADE;
CREATE TABLE P_PHARMACYREQULEECH (
    REQUISITIONNO varchar,
    REQUISITIONSMALLNO numeric,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    REQUISITIONAMOUNT numeric,
    MONEY numeric,
    STOREROOMID varchar,
    REQUISITIONDEPARTID varchar,
    REQUISITIONDATE timestamp,
    REQUISITIONPERSONID varchar,
    STATE numeric,
    PACKREQUISITIONAMOUNT varchar
);

DROP TABLE IF EXISTS P_PHARMACYWINDOW CASCADE;
CREATE TABLE P_PHARMACYWINDOW (
    PHARMACYID varchar,
    WINDOWID varchar,
    RECIPENUM integer,
    OPENSTATE integer,
    OPENTIME timestamp,
    STOPTIME timestamp,
    OPERATORID varchar,
    WINDOWNAME varchar,
    PHARMACYNAME varchar,
    PHARMARYWINDOWID varchar,
    WINDOWTYPE varchar,
    OPENSTATENAME varchar,
    PHARMACYOPERATORID varchar
);

DROP TABLE IF EXISTS P_WEBLEECHDOMCHANGE CASCADE;
CREATE TABLE P_WEBLEECHDOMCHANGE (
    NEWWETNO varchar,
    OLDWETNO varchar
);

DROP TABLE IF EXISTS REBATE CASCADE;
CREATE TABLE REBATE (
    AFTERREBATEMONEY numeric,
    PAYPLANINCLUDE numeric
);

DROP TABLE IF EXISTS RS_REPORT_PACS CASCADE;
CREATE TABLE RS_REPORT_PACS (
    APPNO varchar,
    AUDITPERSON varchar,
    AUDITTIME timestamp,
    CHECKITEM varchar,
    CHECKRESULT varchar,
    DIAGNOSEID varchar,
    INHOSDIAGNOSE varchar,
    REPORTOPERATOR varchar,
    REPORTTIME timestamp
);

DROP TABLE IF EXISTS R_BONENURSE CASCADE;
CREATE TABLE R_BONENURSE (
    ANIMALHEAT numeric,
    BLOODMATION varchar,
    BLOODPRESSURE varchar,
    BONEID varchar,
    BREATH numeric,
    COLOURLUSTRE varchar,
    FEEL varchar,
    ILLNESSOBEVER varchar,
    INHOSID varchar,
    MOTION varchar,
    NURSEEFFECT varchar,
    NURSENAME varchar,
    PULSE numeric,
    RECORDDATE timestamp,
    TEMPERATURE varchar,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS R_BREATHWARDSHIP CASCADE;
CREATE TABLE R_BREATHWARDSHIP (
    BALLONET numeric,
    BE numeric,
    BREATH varchar,
    BREATHMODE varchar,
    FREQUEWCY integer,
    GASRESSTANCE varchar,
    HUMIDITY numeric,
    ILLNESSOBSEVRE varchar,
    INHOSID varchar,
    NURSEEFFECT varchar,
    NURSENAME varchar,
    OXYGEN numeric,
    PCO numeric,
    PH numeric,
    PO numeric,
    REACORDID varchar,
    RECORDDATE timestamp,
    SPILEDEEPTH numeric
);

DROP TABLE IF EXISTS R_BUSINESSINCOMEMAINTENANCE CASCADE;
CREATE TABLE R_BUSINESSINCOMEMAINTENANCE (
    FIRSTPAGECHARGEITEM varchar,
    FORMULAR varchar,
    FORMULAR_CH varchar
);

DROP TABLE IF EXISTS R_DAILYREPORTOFCLINICWORK CASCADE;
CREATE TABLE R_DAILYREPORTOFCLINICWORK (
    OFFICEID varchar,
    REGISTERDATETIME timestamp,
    OPERATOR varchar,
    OPERATIONMARK integer,
    CLINICPERSONTIMETOTAL integer,
    REGISTRATIONTOTAL integer,
    DIRECTORDOCTORREGISTRATION integer,
    DIRECTORDOCTORCLINICPERSONTIME integer,
    DIRECTORDOCTORWORKHOUR integer,
    DIRECTORDOCTORPEOPLECOUNT integer,
    ASTDOCTORREGISTRATION integer,
    ASTDOCTORCLINICPERSONTIME integer,
    ASSISTANTDOCTORWORKHOUR integer,
    ASSISTANTDOCTORPEOPLECOUNT integer,
    HOSTDOCTORREGISTRATION integer,
    HOSTDOCTORCLINICPERSONTIME integer,
    HOSTDOCTORWORKHOUR integer,
    HOSTDOCTORPEOPLECOUNT integer,
    INHOSDOCTORREGISTRATION integer,
    INHOSDOCTORCLINICPERSONTIME integer,
    INHOSDOCTORWORKHOUR integer,
    INHOSDOCTORPEOPLECOUNT integer,
    STDUTYDOCTORREGISTRATION integer,
    STDUTYDOCTORCLINICPERSONTIME integer,
    STDUTYDOCTORWORKHOUR integer,
    STDUTYDOCTORPEOPLECOUNT integer,
    EMERGENCIESPERSONTIMETOTAL integer,
    ERGPERSONTIMEDEATHCOUNT integer,
    OBSERVEROOMACCEPTCOUNT integer,
    OBSERVEROOMDEATHCOUNT integer,
    REGISTERCOUNT integer,
    OTHEREXAMINE integer,
    CLINICWORKDAYS integer,
    HEALTHCHECKCOUNT integer,
    RESCUECCOUNT integer,
    RESCUECSUCCESSCOUNT integer
);

DROP TABLE IF EXISTS R_DOCTORWORKCASEREPORT CASCADE;
CREATE TABLE R_DOCTORWORKCASEREPORT (
    OFFICEID varchar,
    REGISTERDATETIME timestamp,
    DOCTORID varchar,
    OPERATOR varchar,
    UNIVERSALCOUNT integer,
    EMERGENCYCOUNT integer,
    CONSULTATIONCOUNT integer,
    DIPLOMATECOUNT integer,
    EXPERTCOUNT integer,
    EXAMINECOUNT integer,
    OTHERCOUNT integer,
    OPERATIONCOUNT integer,
    OBSERVERASYLUMCOUNT integer,
    ENTRANCEDEATHCOUNT integer,
    SALVAGECOUNT integer,
    SALVAGSUCCESSECOUNT integer
);

DROP TABLE IF EXISTS R_DYNAMICEFFECTIVEDAILYREPORT CASCADE;
CREATE TABLE R_DYNAMICEFFECTIVEDAILYREPORT (
    OFFICEID varchar,
    REGISTERDATETIME timestamp,
    OPERATOR varchar,
    OPERATIONMARK integer,
    ENDDATEBEDTOTAL varchar,
    YESTERDAYREMAINCOUNT varchar,
    BEGINDATEORGPATIENTTOTAL varchar,
    INHOSCOUNT numeric,
    TRANSFERFROMOFFICECOUNT varchar,
    LEAVEHOSSCENE_TOTAL varchar,
    LEAVEHOSSCENE_ALL varchar,
    LEAVEHOSSCENECOUNT_ZY varchar,
    LEAVEHOSSCENECOUNT_HZ varchar,
    LEAVEHOSSCENECOUNT_WY varchar,
    LEAVEHOSSCENECOUNT_SW varchar,
    LEAVEHOSSCENECOUNT_QT varchar,
    TRANSFERTOOFFICECOUNT varchar,
    TODAYREMAINCOUNT varchar,
    IMPROPRIATESICKBEDCOUNT numeric,
    ACCOMPANYCOUNT numeric
);

DROP TABLE IF EXISTS R_FIXEDDATATABLE CASCADE;
CREATE TABLE R_FIXEDDATATABLE (
    REPORTID varchar,
    FIELDID varchar,
    FIELDIDFIXEDVALUE varchar,
    FIXEDVALUEINDEX integer,
    REMARK varchar,
    ISAGGREGATE varchar,
    FORMULA varchar
);

DROP TABLE IF EXISTS R_IMPROVEUSERDATATABLE CASCADE;
CREATE TABLE R_IMPROVEUSERDATATABLE (
    REPORTID varchar,
    FIELDID varchar,
    FIELDIDRESULT varchar,
    ISTRANSITIONCOLUMNMARK integer,
    DATEMARK integer,
    OPERATOR varchar,
    OPERATIONDATETIME timestamp,
    REMARK varchar,
    RECORDSERIALNUMBER varchar,
    USERDATAID integer,
    REPORTKIND_MONTH integer,
    REPORTKIND_QUARTER integer,
    REPORTKIND_ANNUAL integer
);

DROP TABLE IF EXISTS R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT CASCADE;
CREATE TABLE R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT (
    OFFICEID varchar,
    REGISTERDATETIME timestamp,
    OPERATOR varchar,
    ENDDATEBEDTOTAL integer,
    BEGINDATEORGPATIENTTOTAL integer,
    INHOSCOUNT integer,
    TRANSFERFROMOFFICECOUNT integer,
    TRANSFERTOOFFICECOUNT integer,
    IMPROPRIATESICKBEDCOUNT integer,
    EMERGENCYCOUNT integer,
    ACCOMPANYCOUNT integer,
    MATERNALCOUNT integer,
    MATERNALDEATHCOUNT integer,
    NEWBORNCOUNT integer,
    NEWBORNDEATHCOUNT integer,
    TREATMENTDININGCOUNT integer,
    PATIENTDININGCOUNT integer,
    TODAYREMAINCOUNT integer,
    LEAVEHOSCOUNT integer,
    RESCUECOUNT integer
);

DROP TABLE IF EXISTS R_INPATIENTWORKCASEREPORT CASCADE;
CREATE TABLE R_INPATIENTWORKCASEREPORT (
    OFFICEID varchar,
    REGISTERDATETIME timestamp,
    OPERATOR varchar,
    RUYUAN integer,
    SIWANG integer,
    SHIJIKAICHUANG integer,
    SHIJIYONGCHUANG integer,
    SHOUSHU integer,
    MAZUI integer,
    PEIRENSHU integer,
    WEIZHONG integer,
    ZHUANJIA varchar,
    PUTONG varchar,
    JIZHEN varchar,
    LIUGUAN varchar,
    QIANGJIU varchar,
    SHUYE varchar,
    JIZHENSIWANG varchar,
    JIANKANGCHATI varchar,
    XIADIDUAN varchar
);

DROP TABLE IF EXISTS R_NERVENURSE CASCADE;
CREATE TABLE R_NERVENURSE (
    ANIMALHEAT numeric,
    BLOODPRESSURE varchar,
    BREATH numeric,
    CONSCIOUSNESS varchar,
    DRUGNAME varchar,
    ILLNESSOBEVER varchar,
    INHOSID varchar,
    INMEASURE numeric,
    NERVEID varchar,
    NURSEEFFECT varchar,
    NURSENAME varchar,
    OUTMEASURE numeric,
    OUTNAME varchar,
    PULSE numeric,
    PUPILSHINELEFT varchar,
    PUPILSHINERIGHT varchar,
    PUPILSIZEFIGHT varchar,
    PUPILSIZELEFT varchar,
    RECORDDATE timestamp,
    SPO numeric
);

DROP TABLE IF EXISTS R_OFFICEPATIENTCASEAMOUNT CASCADE;
CREATE TABLE R_OFFICEPATIENTCASEAMOUNT (
    AMOUNT numeric,
    OFFICEID varchar
);

DROP TABLE IF EXISTS R_OUTLAYINCOMEANDEXPENSESRECORD CASCADE;
CREATE TABLE R_OUTLAYINCOMEANDEXPENSESRECORD (
    REGISTEREDCHARGE_CLINIC numeric,
    CHECKCHARGE_CLINIC numeric,
    OTHERCHARGE_CLINIC numeric,
    OPERATIONSUBSIDY numeric,
    SPECIALTIESSUBSIDY numeric,
    OTHECHARGE numeric,
    BEDCHARGE_INHOS numeric,
    CHECKCHARGE_INHOS numeric,
    TREATMENTCHARGE_INHOS numeric,
    OTHERCHARGE_INHOS numeric,
    LEECHDOMINCOME_INHOS numeric,
    LEECHDOMINCOME_CLINIC numeric,
    PERSONNELQUTLAY numeric,
    RETIREEQUTLAY numeric,
    LEECHDOMCHARGE numeric,
    OTHEROPRATIONPAYOUT numeric,
    OTHERPAYOUT numeric,
    FIXEDASSETS numeric,
    FIXTURESUM numeric,
    INPATIENTCARREARAGESUM numeric,
    AVERAGEEMPLOYEE integer,
    AVERAGEDOCTOR integer,
    REGISTERDATETIME timestamp,
    OPERATOR varchar
);

DROP TABLE IF EXISTS R_SELFDESCRIPTIONTABLE CASCADE;
CREATE TABLE R_SELFDESCRIPTIONTABLE (
    REPORTID varchar,
    REPORTNAME varchar,
    REPORTCHINESENAME varchar,
    ISFIXEDDATA integer,
    REPORTDATAUNIT integer,
    OPERATOR varchar,
    DATE timestamp,
    REFLECTIONCLASSNAME varchar
);

DROP TABLE IF EXISTS R_SICKINTODEATH CASCADE;
CREATE TABLE R_SICKINTODEATH (
    ANIMALHEAT numeric,
    BLOODPRESSURE varchar,
    BREATH numeric,
    DRUGNAME varchar,
    ILLNESSOBEVER varchar,
    INHOSID varchar,
    INMEASURE numeric,
    NURSEEFFECT varchar,
    NURSENAME varchar,
    OUTMEASURE numeric,
    OUTNAME varchar,
    PULSE numeric,
    RECORDDATE timestamp,
    RECORDID varchar,
    SPO numeric
);

DROP TABLE IF EXISTS R_USERDATATABLE CASCADE;
CREATE TABLE R_USERDATATABLE (
    REPORTID varchar,
    FIELDID varchar,
    STATITEM varchar,
    USERDATAID integer,
    FIELDIDRESULT varchar,
    ISTRANSITIONCOLUMNMARK integer,
    DATEMARK integer,
    REMARK varchar,
    RECORDVALUE varchar,
    STARTDATE timestamp,
    ENDDATE timestamp,
    OPERATOR varchar,
    DATE timestamp
);

DROP TABLE IF EXISTS S_CHARGE_CONNECT_DOCTYPE CASCADE;
CREATE TABLE S_CHARGE_CONNECT_DOCTYPE (
    CHARGEKINDID varchar,
    DOCTYPE varchar,
    MEMO varchar
);

DROP TABLE IF EXISTS S_CHARGE_KIND CASCADE;
CREATE TABLE S_CHARGE_KIND (
    CHARGEKINDID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    CHARGEKIND varchar,
    USECONFINE varchar,
    ALLOWARREARAGE numeric,
    ISNOTMEDINSURANCE varchar,
    MEDICAREINTERFACENAME varchar
);

DROP TABLE IF EXISTS S_CONTRACTUNIT CASCADE;
CREATE TABLE S_CONTRACTUNIT (
    CONTRACTUNITID varchar,
    CONTRACTUNIT varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS S_DRAW_INVOICE CASCADE;
CREATE TABLE S_DRAW_INVOICE (
    ID numeric,
    INVOICETYPE varchar,
    BEGININVOICENO varchar,
    ENDINVOICENO varchar,
    DRAWMAN varchar,
    USEMODE varchar,
    BOOKER varchar,
    REGISTERTIME varchar,
    INVOICEPREFIXION varchar
);

DROP TABLE IF EXISTS S_HASHCONFIG CASCADE;
CREATE TABLE S_HASHCONFIG (
    SID varchar,
    SKEY varchar,
    SREMARK varchar,
    SVALUE varchar
);

DROP TABLE IF EXISTS S_INSURERKIND CASCADE;
CREATE TABLE S_INSURERKIND (
    INSURERKINDID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    INSURERKIND varchar
);

DROP TABLE IF EXISTS S_MEDORD_EXCLUDETYPE CASCADE;
CREATE TABLE S_MEDORD_EXCLUDETYPE (
    EXCLUDETYPEID varchar,
    EXCLUDETYPE varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS S_MEDORD_MAIN CASCADE;
CREATE TABLE S_MEDORD_MAIN (
    MEDORDID varchar,
    MEDORDNAME varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    TYPE varchar,
    CHECKITEMID varchar,
    LISITEMID varchar,
    MEDORDTYPE varchar,
    EXCLUDETYPE varchar,
    UNIT varchar,
    INSPECTTYPE varchar,
    INSPECTCATEGORY varchar,
    SUBCATEGORY varchar,
    REMARK varchar,
    EXEMPLAR varchar,
    STOPFLAG integer,
    ISMANAGEMENT varchar,
    GLOSSARYID varchar,
    LEECHDOMNO varchar
);

DROP TABLE IF EXISTS S_MEDORD_OFFICE CASCADE;
CREATE TABLE S_MEDORD_OFFICE (
    MEDORDID varchar,
    EXECOFFICEID varchar
);

DROP TABLE IF EXISTS S_METIER CASCADE;
CREATE TABLE S_METIER (
    METIERID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    METIERNAME varchar,
    MEDRECNAME varchar
);

DROP TABLE IF EXISTS S_OPS_OFFICE CASCADE;
CREATE TABLE S_OPS_OFFICE (
    OPSID varchar,
    EXECOFFICEID varchar
);

DROP TABLE IF EXISTS S_SICKNESSCODE CASCADE;
CREATE TABLE S_SICKNESSCODE (
    CODENO varchar,
    CUSTOMNO varchar,
    HASCHILD integer,
    ICD varchar,
    ICD1 varchar,
    ICD2 varchar,
    ICD3 varchar,
    PARENTID varchar,
    SICKNESSID varchar,
    SICKNESSNAME varchar,
    SPELLNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS S_UNITE_CHARGE CASCADE;
CREATE TABLE S_UNITE_CHARGE (
    UNITECODE varchar,
    CODEID varchar,
    AMOUNT numeric,
    DOSECOUNT integer,
    EXECOFFICEID varchar,
    FREQID varchar,
    UNITENAME varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    SUMMARYID varchar,
    USAGEID varchar,
    DOSE numeric,
    DOSEUNIT varchar,
    TOTALAMOUNT numeric,
    OWER varchar,
    USINGSUBSYS varchar,
    UNITECLASS integer,
    CHECKITEMID varchar,
    USEDAYS integer,
    SUMMARY varchar,
    ADVICE varchar,
    GROUPNUM integer,
    UNITEORDER integer,
    TYPEID varchar
);

DROP TABLE IF EXISTS T_ACCOUNTANT_PERIOD CASCADE;
CREATE TABLE T_ACCOUNTANT_PERIOD (
    PERIOD varchar,
    STARTTIME timestamp,
    ENDTIME timestamp
);

DROP TABLE IF EXISTS T_ACCOUNTSUBJECT CASCADE;
CREATE TABLE T_ACCOUNTSUBJECT (
    ID varchar,
    PARENTID varchar,
    SUBJECT varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    HASCHILD numeric
);

DROP TABLE IF EXISTS T_ADJUST_STORAGE CASCADE;
CREATE TABLE T_ADJUST_STORAGE (
    ADJUSTSTORAGENO varchar,
    ID integer,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    DEPARTMENTID varchar,
    INVENTORYDATE timestamp,
    FACTSTORAGE numeric,
    EXISTINGSTORAGE numeric,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    ADJUSTPERSONID varchar,
    ADJUSTTIME timestamp,
    ADJUSTREASON varchar,
    PACKFACTSTORAGE varchar,
    PACKEXISTINGSTORAGE varchar,
    PACKMINUSVALUE varchar
);

DROP TABLE IF EXISTS T_ANTIBIOTICAPPLY CASCADE;
CREATE TABLE T_ANTIBIOTICAPPLY (
    APPLYID integer,
    DOSAGETYPE varchar,
    DRUGNAME varchar,
    EXAMINETYPE integer,
    QUANTITY integer,
    REGISTERDATE timestamp,
    REGISTERID varchar,
    REGISTERNAMEID varchar,
    SPEC varchar,
    STOREROOMID varchar,
    USEOBJECT varchar,
    USEREASON varchar,
    APPLYTIMES integer,
    ANTIBACTERIALLEVEL varchar,
    APPLYOFFICEAUDITDATE timestamp,
    APPLYOFFICEAUDITMAN varchar,
    APPLYOFFICEOPINION varchar,
    COMMISSIONDATE timestamp,
    COMMISSIONHEAD varchar,
    COMMISSIONOPINION varchar,
    CORPORATION varchar,
    CORPORATIONDATE timestamp,
    CORPORATIONOPINION varchar,
    EXAMINETYPEDATE timestamp,
    EXAMINETYPEID varchar,
    FACTORY varchar,
    MEDICALEVIDENCE varchar,
    ORGAUDITDATE timestamp,
    ORGAUDITMAN varchar,
    ORGAUDITOPINION varchar,
    PHARDEPTAUDITDATE timestamp,
    PHARDEPTAUDITMAN varchar,
    PHARDEPTBUYCONDITION varchar,
    UNITPRICE numeric,
    USAGE varchar
);

DROP TABLE IF EXISTS T_ANTIBIOTICSELECTREASONABLENESSREVIEWS CASCADE;
CREATE TABLE T_ANTIBIOTICSELECTREASONABLENESSREVIEWS (
    CHILDNO integer,
    CURRENTINHOSMARK integer,
    INHOSID varchar,
    ISREASONABLE varchar,
    LEECHDOMNO varchar,
    OPERATEDATE timestamp,
    OPERATIONNO varchar,
    OPERATORID varchar,
    PARENTNO integer,
    REASON varchar
);

DROP TABLE IF EXISTS T_ANTIMICROBIALREVIEWS CASCADE;
CREATE TABLE T_ANTIMICROBIALREVIEWS (
    CURRENTINHOSMARK integer,
    DRUGCOMBINATION varchar,
    DRUGCOMBINATIONRESULT varchar,
    INHOSID varchar,
    LEECHDOMNO varchar,
    COMMENTPERSON varchar,
    COMMENTTIME timestamp,
    MEDICATIONTIME timestamp
);

DROP TABLE IF EXISTS T_ARRANAGE_BASE CASCADE;
CREATE TABLE T_ARRANAGE_BASE (
    BESPOKEMAX integer,
    DOCTORID varchar,
    OFFICEID varchar,
    REGISTMAX integer,
    WEEKNUM varchar,
    WORKTYPE varchar,
    WEEKORDER integer,
    FLAG integer,
    REMARK varchar,
    ARRANAGEID varchar,
    EXPERTSPECIALNUM integer
);

DROP TABLE IF EXISTS T_ARRANAGE_RECORD CASCADE;
CREATE TABLE T_ARRANAGE_RECORD (
    OFFICEID varchar,
    DOCTORID varchar,
    WORKTYPE varchar,
    EXECDATE timestamp,
    WEEKNUM varchar,
    REGISTMAX integer,
    REGISTREMAIN integer,
    BESPOKEMAX integer,
    BESPOKEREMAIN integer,
    ONDUTY time,
    OFFDUTY time,
    OPERATORID varchar,
    OPERATDATE timestamp,
    FLAG varchar,
    REMARK varchar,
    BESPEAKREGISTERAMOUNT integer,
    EXPERTSPECIALNUM integer,
    EXPERTSPECIALREGISTER integer,
    BECLINICMAKEMAX varchar,
    BECLINICMAKEMIN varchar
);

DROP TABLE IF EXISTS T_BUSINESS_MIDST CASCADE;
CREATE TABLE T_BUSINESS_MIDST (
    MOVEOUTAMOUNT numeric,
    MOVEOUTBUYMONEY numeric,
    MOVEOUTWHOLESALEMONEY numeric,
    MOVEOUTRETAILMONEY numeric,
    ADJUSTAMOUNT numeric,
    ADJUSTBUYMONEY numeric,
    ADJUSTWHOLESALEMONEY numeric,
    ADJUSTRETAILMONEY numeric,
    ADJUSTPRICEAMOUNT numeric,
    ADJUSTPRICEBUYMONEY numeric,
    ADJUSTPRICEWHOLESALEMONEY numeric,
    ADJUSTPRICERETAILMONEY numeric,
    DOWMAMOUNT numeric,
    DOWMBUYMONEY numeric,
    DOWNWHOLESALEMONEY numeric,
    DOWNRETAILMONEY numeric,
    UPTIME timestamp,
    ENDTIME timestamp,
    PERIOD varchar,
    OFFICEID varchar,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    UPAMOUNT numeric,
    UPBUYMONEY numeric,
    UPWHOLESALEMONEY numeric,
    UPRETAILMONEY numeric,
    INAMOUNT numeric,
    INBUYMONEY numeric,
    INWHOLESALEMONEY numeric,
    INRETAILMONEY numeric,
    OUTAMOUNT numeric,
    OUTBUYMONEY numeric,
    OUTWHOLESALEMONEY numeric,
    OUTRETAILMONEY numeric,
    DISCARDAMOUNT numeric,
    DISCARDBUYMONEY numeric,
    DISCARDWHOLESALEMONEY numeric,
    DISCARDRETAILMONEY numeric,
    WITHDRAWINAMOUNT numeric,
    WITHDRAWINBUYMONEY numeric,
    WITHDRAWINWHOLESALEMONEY numeric,
    WITHDRAWINRETAILMONEY numeric,
    WITHDRAWOUTAMOUNT numeric,
    WITHDRAWOUTBUYMONEY numeric,
    WITHDRAWOUTWHOLESALEMONEY numeric,
    WITHDRAWOUTRETAILMONEY numeric,
    MOVEINAMOUNT numeric,
    MOVEINBUYMONEY numeric,
    MOVEINWHOLESALEMONEY numeric,
    MOVEINRETAILMONEY numeric
);

DROP TABLE IF EXISTS T_CARDREGISTER CASCADE;
CREATE TABLE T_CARDREGISTER (
    ENDCARDID varchar,
    ID integer,
    REGISTERDATE timestamp,
    STARTCARDID varchar
);

DROP TABLE IF EXISTS T_CARD_ADUIT_RECORD CASCADE;
CREATE TABLE T_CARD_ADUIT_RECORD (
    ACCOUNT_ID varchar,
    CARDID varchar,
    INSPECTORID varchar,
    ADUIT_DATE timestamp,
    RES1 integer,
    RES2 integer
);

DROP TABLE IF EXISTS T_CARD_AUTHORIZATION CASCADE;
CREATE TABLE T_CARD_AUTHORIZATION (
    ACCOUNT_ID varchar,
    CARDID varchar,
    BALANCE numeric,
    PROVIDECARDDATE timestamp,
    CARDVALIDDATE timestamp,
    OPERATOR varchar,
    DIAGNOSEID varchar,
    TYPEID integer,
    CIRCUIT_STATE integer,
    MODEID integer,
    AUDITING_STATE integer,
    LASTPASSWORDCHANGEDDATE timestamp,
    LASTLOGINDATE timestamp,
    PASSWORD varchar,
    CARD_SCORE integer,
    MOTHER_CARDID varchar,
    UNITID integer,
    DEPOSIT numeric,
    INITMONEY numeric,
    RANDOMCODE varchar,
    BUSINESSTYPE varchar,
    MODETYPE varchar,
    UNIT varchar,
    CHECKLOT varchar,
    PERSONPHOTO bytea
);

DROP TABLE IF EXISTS T_CARD_AUTHORIZATION_MODE CASCADE;
CREATE TABLE T_CARD_AUTHORIZATION_MODE (
    MODE_NO integer,
    MODE_NAME varchar,
    MODE_USEAGE integer,
    ADD_DT varchar,
    USE_DT varchar,
    CANCEL_DT varchar,
    DELETE_DT varchar
);

DROP TABLE IF EXISTS T_CARD_AUTHORIZATION_SAVEMODE CASCADE;
CREATE TABLE T_CARD_AUTHORIZATION_SAVEMODE (
    SAVINGMODE integer,
    SAVING_NAME varchar,
    MODE_USEAGE integer,
    ADD_DT varchar,
    USE_DT varchar,
    CANCEL_DT varchar,
    DELETE_DT varchar
);

DROP TABLE IF EXISTS T_CARD_AUTHUNIT CASCADE;
CREATE TABLE T_CARD_AUTHUNIT (
    UNITNAME varchar,
    ADDRESS varchar,
    SPELLNO varchar,
    TEL varchar,
    OPERATIONDATE timestamp,
    OPERATOR varchar,
    EMPLOYEES varchar,
    POSTCODE varchar,
    WEBSITE varchar,
    FAX varchar,
    COMMENT varchar,
    RELATIONMAIN varchar,
    EMAIL varchar,
    CARDSECTION_FROM varchar,
    CARDSECTION_TO varchar,
    UNITID integer
);

DROP TABLE IF EXISTS T_CARD_AUTHUNIT_RECORD CASCADE;
CREATE TABLE T_CARD_AUTHUNIT_RECORD (
    UNITID integer,
    TAKECARD_DATETIME timestamp,
    CARDSECTION_FROM varchar,
    CARDSECTION_TO varchar,
    OPERATOR varchar
);

DROP TABLE IF EXISTS T_CARD_FRANCHISER CASCADE;
CREATE TABLE T_CARD_FRANCHISER (
    ADDRESS varchar,
    GENDER varchar,
    IDENTITYCARD varchar,
    NAME varchar,
    SPELLNO varchar,
    TEL varchar,
    OPERATOR varchar,
    OPERATIONDATE timestamp,
    CARDID varchar,
    ACCOUNT_ID varchar,
    POSTCODE varchar,
    WEBSITE varchar,
    EMAIL varchar,
    FAX varchar,
    COMMENT varchar,
    MEMBERID integer
);

DROP TABLE IF EXISTS T_CARD_FRANCHISER_RECORD CASCADE;
CREATE TABLE T_CARD_FRANCHISER_RECORD (
    ACCOUNT_ID varchar,
    CARDID varchar,
    TAKECARD_DATETIME timestamp,
    CARDSECTION_FROM varchar,
    CARDSECTION_TO varchar,
    MEMBERID integer,
    OPERATOR varchar,
    TAKECARK_DATETIME timestamp
);

DROP TABLE IF EXISTS T_CARD_FREEZE_THAW CASCADE;
CREATE TABLE T_CARD_FREEZE_THAW (
    TRANSACTION_ID varchar,
    CARDID varchar,
    LOCKCAUSE varchar,
    LOCKDATE timestamp,
    LOCKOPERATOR varchar,
    UNLOCKCAUSE varchar,
    UNLOCKDATE timestamp,
    UNLOCKOPERATOR varchar,
    ACCOUNT_ID varchar,
    INITMONEY numeric,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS T_CARD_FREEZE_THAW_ATHU CASCADE;
CREATE TABLE T_CARD_FREEZE_THAW_ATHU (
    INITMONEY numeric
);

DROP TABLE IF EXISTS T_CARD_LOGOUT CASCADE;
CREATE TABLE T_CARD_LOGOUT (
    ACCOUNT_ID varchar,
    DIAGNOSEID varchar,
    CARDID varchar,
    PROVIDECARDOPERATOR varchar,
    PROVIDECARDDATE timestamp,
    LOGOUTCAUSE varchar,
    LOGOUTDATE timestamp,
    OPERATOR varchar,
    DEPOSIT numeric,
    INITMONEY numeric
);

DROP TABLE IF EXISTS T_CARD_SAVING CASCADE;
CREATE TABLE T_CARD_SAVING (
    TRANSACTION_ID varchar,
    DIAGNOSEID varchar,
    CARDID varchar,
    ADDMONEY numeric,
    ADDMONEYDATE timestamp,
    SAVINGMODE integer,
    OPERATOR varchar,
    ACCOUNT_ID varchar,
    MODETYPE varchar,
    BUSINESSTYPE varchar,
    UNIT varchar,
    CHECKLOT varchar
);

DROP TABLE IF EXISTS T_CARD_TYPES CASCADE;
CREATE TABLE T_CARD_TYPES (
    TYPE_NO integer,
    TYPE_NAME varchar,
    INTERNAL_AUDITING integer,
    INTERNAL_AUDITING_NAME varchar,
    FEES numeric,
    USEFUL_LIFE integer,
    USEFUL_LIFE_UNIT varchar,
    INITIAL_COST varchar,
    IS_SET_PWD integer,
    IS_SET_PWD_C varchar,
    ACTIVE_CONDITION integer,
    ACTIVE_CONDITION_C varchar,
    CREATE_DT timestamp,
    ACTIVE_DT timestamp,
    FIRE_DT timestamp,
    IS_FEECHARGING_CARD integer,
    IS_FEECHARGING_CARD_C varchar,
    CARDKIND integer,
    CARDKIND_C varchar
);

DROP TABLE IF EXISTS T_CHARGEATTITEM CASCADE;
CREATE TABLE T_CHARGEATTITEM (
    ID integer,
    ITEMID varchar,
    LEECHDOMNO varchar,
    AMOUNT numeric
);

DROP TABLE IF EXISTS T_CHARGEITEM_MAINTENANCE CASCADE;
CREATE TABLE T_CHARGEITEM_MAINTENANCE (
    CHARGEITEMID varchar,
    CHARGEITEMTYPEID varchar,
    CHARGETYPEID varchar
);

DROP TABLE IF EXISTS T_CHECK_COST CASCADE;
CREATE TABLE T_CHECK_COST (
    CHECKCOSTID varchar,
    REBATEID varchar,
    CHECKID varchar,
    SELFRATE numeric,
    HOSPAYSCALE numeric,
    SPECNEEDCOUNT integer,
    MATERIAID varchar,
    CHECKTYPEID varchar
);

DROP TABLE IF EXISTS T_CHECK_TYPE CASCADE;
CREATE TABLE T_CHECK_TYPE (
    CHECKID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    CHECKTYPE varchar,
    MEDICAREID varchar
);

DROP TABLE IF EXISTS T_CITY CASCADE;
CREATE TABLE T_CITY (
    CITYID varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    CITY varchar,
    MARK varchar,
    FLAG varchar,
    PARENTID varchar
);

DROP TABLE IF EXISTS T_CLASS_PURPOSE CASCADE;
CREATE TABLE T_CLASS_PURPOSE (
    LEECHDOMCLASSNO varchar,
    CLASSPURPOSE varchar,
    LEECHDOMPURPOSENO varchar
);

DROP TABLE IF EXISTS T_CLINICINVOICEITEM CASCADE;
CREATE TABLE T_CLINICINVOICEITEM (
    INVOICEID varchar,
    INVOICEITEM varchar,
    ORDERID numeric
);

DROP TABLE IF EXISTS T_CODEXNODES CASCADE;
CREATE TABLE T_CODEXNODES (
    NODEID varchar,
    NODENAME varchar,
    PARENTNODEID varchar,
    NODETYPE varchar
);

DROP TABLE IF EXISTS T_CODEX_COST CASCADE;
CREATE TABLE T_CODEX_COST (
    ISSTOP integer,
    LEECHDOMNO varchar,
    MEDICARETYPEID varchar,
    REBATEID varchar,
    SUMMERY varchar,
    TYPEMARK integer
);

DROP TABLE IF EXISTS T_CODEX_DETAIL CASCADE;
CREATE TABLE T_CODEX_DETAIL (
    LEECHDOMDETAILNO varchar,
    LEECHDOMNO varchar,
    SPECS varchar,
    PACK varchar,
    UNIT varchar,
    DOSAGEUNIT varchar,
    CHANGERATIO integer,
    PRODUCTAREA varchar,
    RATIFYNO varchar,
    REGISTERBRAND varchar,
    OUTPATIENTUNIT varchar,
    INHOSPITALUNIT varchar,
    WORTH varchar,
    SOURCE varchar,
    BARCODE varchar,
    GMP varchar,
    BUYPRICE numeric,
    BID varchar,
    RATIO numeric,
    WHOLESALEPRICE numeric,
    USAGEDOSAGE varchar,
    ENHANCERATIO numeric,
    RETAILPRICE numeric,
    BATCHCALCULATE integer,
    TRADENAME varchar,
    SPELLNO varchar,
    ALIASNO varchar,
    CUSTOMNO varchar,
    MEDICARETYPE varchar,
    EXECTYPE varchar,
    SPEC numeric,
    TOPBUYPRICE numeric,
    TOPWHOLESALEPRICE numeric,
    TOPRETAILPRICE numeric,
    REMARK varchar,
    PACKRETAILPRICE numeric,
    NMEDICARETYPE varchar,
    STOPFLAG integer,
    CREATEOPERATOR varchar,
    CREATEDATE timestamp,
    EDITOPERATOR varchar,
    EDITDATE timestamp,
    DRUGSDDD numeric,
    UNITG numeric,
    APPENDPRICE numeric,
    ISACCOUNT varchar,
    ANTIBACTERIALLEVEL varchar,
    BASICDRUGSTYPE varchar,
    SPLITTYPE integer,
    ISSETVIRTUAL varchar,
    MEDICAREID varchar,
    CHECKTYPE varchar,
    CHECKID varchar,
    LIMITPRICE numeric
);

DROP TABLE IF EXISTS T_CODEX_NODENO CASCADE;
CREATE TABLE T_CODEX_NODENO (
    NODEID varchar,
    NODEMAXNO integer
);

DROP TABLE IF EXISTS T_CORPORATION_INFO CASCADE;
CREATE TABLE T_CORPORATION_INFO (
    CORPID varchar,
    SPELLNO varchar,
    CORPNAME varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS T_COUNT_STORAGE CASCADE;
CREATE TABLE T_COUNT_STORAGE (
    LEECHDOMNO varchar,
    DRUGSTOREID varchar,
    AMOUNT numeric,
    BANSELL varchar,
    PUTPLACE varchar,
    AMOUNTLOWERLIMIT varchar,
    STORAGEUPERLIMIT integer,
    OUTSTORAGENO varchar,
    ACCEPTUNITID varchar,
    OUTSTORAGESTATE integer,
    AUDITINGTIME timestamp
);

DROP TABLE IF EXISTS T_DATA_PRIVILEGE CASCADE;
CREATE TABLE T_DATA_PRIVILEGE (
    PRIVILEGEID varchar,
    PRIVILEGE varchar,
    COMMENTARY varchar
);

DROP TABLE IF EXISTS T_DECOCT CASCADE;
CREATE TABLE T_DECOCT (
    CODENO varchar,
    CUSTOMNO varchar,
    DECOCT varchar,
    DECOCTID varchar,
    SPELLNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_DEPT_INVENTORY_DETAIL CASCADE;
CREATE TABLE T_DEPT_INVENTORY_DETAIL (
    ADJUSTMARK integer,
    BATCHSERIAL varchar,
    BUYPRICE numeric,
    EXISTINGSTORAGE numeric,
    FACTSTORAGE numeric,
    ID varchar,
    INVENTORYDATE timestamp,
    INVENTORYDEPTID varchar,
    LEECHDOMNO varchar,
    MINUSVALUE numeric,
    PUTPLACE varchar,
    REMARK varchar,
    RETAILPRICE numeric,
    SUMMARK integer,
    WHOLESALEPRICE numeric
);

DROP TABLE IF EXISTS T_DIAGNOSE CASCADE;
CREATE TABLE T_DIAGNOSE (
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    SICKNESSNAME varchar,
    OFFICETYPE varchar,
    ICD varchar,
    OFFICE varchar,
    CONTAGION varchar,
    SPECIAL varchar
);

DROP TABLE IF EXISTS T_DIAGNOSTICSSPEC CASCADE;
CREATE TABLE T_DIAGNOSTICSSPEC (
    ID integer,
    SPECTYPEID integer,
    DIAGNOSTICSITEM varchar,
    SPECIFICATION varchar
);

DROP TABLE IF EXISTS T_DIAGSPECTYPE CASCADE;
CREATE TABLE T_DIAGSPECTYPE (
    ID integer,
    SPECNAME varchar,
    SPECTYPE varchar
);

DROP TABLE IF EXISTS T_DIPLOMA CASCADE;
CREATE TABLE T_DIPLOMA (
    DIPLOMAID varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    DIPLOMA varchar
);

DROP TABLE IF EXISTS T_DISCARD CASCADE;
CREATE TABLE T_DISCARD (
    DISCARDNO varchar,
    DISCARDDEPTID varchar,
    DISCARDDATE timestamp,
    DISCARDCAUSE varchar,
    CHARGEIDEA varchar,
    AUDITINGIDEA varchar,
    RESPRINCIPAL varchar,
    ACCOUNTENT varchar,
    OPERATIONPRINCIPAL varchar,
    DISCARDTIME timestamp,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    DISCARDSTATE integer,
    DISCARDDEPTNAME varchar,
    DISCARDMARK varchar,
    SUMMARK smallint
);

DROP TABLE IF EXISTS T_DOCTORINFO CASCADE;
CREATE TABLE T_DOCTORINFO (
    USERID varchar,
    AGE integer,
    IDENTITYCARDID varchar,
    JOINWORKDATE timestamp,
    PROFESSIONTYPE varchar,
    PROFESSIONAREA varchar,
    QUALIFICATIONID varchar,
    EXECUTEID varchar,
    OCCUPYWORKDATE timestamp,
    REMARK varchar,
    GRADUATESCHOOL varchar,
    SPECIALITY varchar,
    SCIENCEFRUIT varchar,
    RESUME varchar
);

DROP TABLE IF EXISTS T_DOCTOR_DETAIL CASCADE;
CREATE TABLE T_DOCTOR_DETAIL (
    GROUPDOCTORID varchar,
    GROUPID varchar,
    GROUPWORK varchar,
    LEVEL varchar,
    OPERATORID varchar,
    OPERATORTIME timestamp,
    STOPFLAG integer,
    USERID varchar,
    WORKKIND varchar
);

DROP TABLE IF EXISTS T_DOCTOR_GROUP CASCADE;
CREATE TABLE T_DOCTOR_GROUP (
    GROUPID varchar,
    GROUPNAME varchar,
    OFFICEID varchar,
    OPERATORID varchar,
    OPERATORTIME timestamp
);

DROP TABLE IF EXISTS T_DRUGSTOREACCOUNTDETAILS CASCADE;
CREATE TABLE T_DRUGSTOREACCOUNTDETAILS (
    DETAILID integer,
    DRUGETYPE varchar,
    VOUCHERTYPE varchar,
    SUPPLIERSID varchar,
    FORMULATION varchar,
    OFFICEID varchar,
    STARTTIME timestamp,
    LEADDETAILSUBJECT varchar,
    ENDTIME timestamp,
    VOUCHERNO integer,
    ABSTRACT varchar,
    BORROWMONEY numeric,
    LEADMONEY numeric,
    BUYMONEY numeric,
    WHOLESALEMONEY numeric,
    BORROWING varchar,
    OPERATEDYEAR varchar,
    ACCOUNTINGTIME timestamp,
    OPERATORID varchar,
    BORROWDETAILSUBJECT varchar,
    DRUGSTOREID varchar,
    DRUGSTORE varchar,
    DRUGSTORETYPE varchar
);

DROP TABLE IF EXISTS T_DRUGSTORELEECHDOMACCOUNT CASCADE;
CREATE TABLE T_DRUGSTORELEECHDOMACCOUNT (
    ACCOUNTID varchar,
    VOUCHERNO integer,
    SUPPLIERSID varchar,
    DRUGETYPE varchar,
    DRUGSTOREID varchar,
    STARTTIME timestamp,
    ENDTIME timestamp,
    SUMMARY varchar,
    BORROWMONEY numeric,
    LEADMONEY numeric,
    BORROWING varchar,
    BALANCEMONEY numeric,
    OPERATEDYEAR varchar,
    PAYMENTDATE timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS T_EXAMINE CASCADE;
CREATE TABLE T_EXAMINE (
    EXAMINENAME varchar,
    OFFICEID varchar,
    EXAMINELOC varchar,
    REMARK varchar,
    EXAMINELIMIT varchar
);

DROP TABLE IF EXISTS T_FIELD_DICTIONARY CASCADE;
CREATE TABLE T_FIELD_DICTIONARY (
    DICTIONARYID varchar,
    TABLENAME varchar,
    FIELDNAME varchar,
    CHINESENAME varchar,
    FIELDTYPE varchar,
    FIELDLENGTH integer,
    FIELDPRECISION integer,
    ISPRIMARY varchar,
    ISFORERGNKEY varchar,
    SHOW varchar,
    SHOWORDER integer,
    SHOWWIDTH integer,
    COMPUTEFIELD varchar,
    COMPUTEFORMULA varchar,
    COMMENTARY varchar,
    CHINESETABLENAME varchar
);

DROP TABLE IF EXISTS T_GOODSBARCODE CASCADE;
CREATE TABLE T_GOODSBARCODE (
    GOODSNO varchar,
    BARCODE varchar,
    BARCODENUM integer,
    PRINTOPERATOR varchar,
    PRINTTIME timestamp,
    ISINVALID integer,
    INVALIDTIME timestamp,
    BARCODERECORDID varchar,
    SUPPLIERNO varchar
);

DROP TABLE IF EXISTS T_GOODSBARCODEMAXVALUE CASCADE;
CREATE TABLE T_GOODSBARCODEMAXVALUE (
    GOODSNOGOODSNO varchar,
    MAXVALUE integer
);

DROP TABLE IF EXISTS T_GOODSINFORMATION CASCADE;
CREATE TABLE T_GOODSINFORMATION (
    GOODSNO varchar,
    COMMONNAME varchar,
    REGISTERNAME varchar,
    COMNAMESPELLCODE varchar,
    REGNAMESPELLCODE varchar,
    GOODSNAME varchar,
    GOODSMODEL varchar,
    UNIT varchar,
    ISREUSE integer,
    MAXNUM integer,
    COMNAMEDEFINECODE varchar,
    REGNAMEDEFINECODE varchar,
    GOODSUSAGE varchar,
    PRODUCTADDRESS varchar,
    REGTRADEMARK varchar,
    STOPFLAG integer,
    APPROVALNO varchar,
    INSPECCERTIFICODE varchar,
    REGISTRATIONNO varchar,
    PURCHASEPRICE numeric,
    ISACCOUNTING integer,
    CREATETIME timestamp,
    REMARKS varchar,
    ISTRACKING integer,
    RETAILPRICE numeric,
    WHOLESALEPRICE numeric,
    SORTLISTNO varchar,
    MANUFACTURERNO varchar,
    GOODSID varchar
);

DROP TABLE IF EXISTS T_GOODSPHOTO CASCADE;
CREATE TABLE T_GOODSPHOTO (
    GOODSPHOTONO varchar,
    PHOTONAME varchar,
    PHOTOPATH varchar,
    PHOTOTYPE integer,
    PHOTO bytea,
    GOODSID varchar
);

DROP TABLE IF EXISTS T_GOODSSORT CASCADE;
CREATE TABLE T_GOODSSORT (
    MAINTYPENO varchar,
    MEDIUMTYPENAME varchar,
    MEDIUMTYPENO varchar,
    MANAGERTYPE varchar,
    SORTLISTNO varchar,
    MAINTYPENAME varchar
);

DROP TABLE IF EXISTS T_INLIST_STOREROOM CASCADE;
CREATE TABLE T_INLIST_STOREROOM (
    INSPECTIONCERNO varchar,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    INSTORAGENO varchar,
    SMALLSTORAGENO integer,
    LEAVEFACTORYDATE timestamp,
    INVALIDATIONDATE timestamp,
    BATCHNO varchar,
    AMOUNT integer,
    BUYPRICE numeric,
    RATIO numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    MONEY numeric,
    PLCODE varchar,
    ETRADEMARK varchar,
    WITHDRAWAMOUNT numeric,
    WITHDRAWNO varchar
);

DROP TABLE IF EXISTS T_INOUTSTOREROOMGATHER CASCADE;
CREATE TABLE T_INOUTSTOREROOMGATHER (
    BUYPRICE numeric,
    ENDTIME timestamp,
    GATHERCLASS varchar,
    ID bigint,
    LEECHDOMCLASS varchar,
    OFFICEID varchar,
    OPERATORID varchar,
    OPERATTIME timestamp,
    RETAILPRICE numeric,
    STARTTIME timestamp,
    WHOLESALEPRICE numeric,
    DOSAGETYPE varchar
);

DROP TABLE IF EXISTS T_INSPECTIONCATEGORY CASCADE;
CREATE TABLE T_INSPECTIONCATEGORY (
    CODENO varchar,
    CUSTOMERNO varchar,
    INSPECTIONCATE varchar,
    INSPECTIONID varchar,
    REMARK varchar,
    SPELLNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_INVOICERETURN_RECORD CASCADE;
CREATE TABLE T_INVOICERETURN_RECORD (
    CHARGEOPERATORID varchar,
    ENDINVOIEID varchar,
    INVOICETYPE varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    STARTINVOICEID varchar
);

DROP TABLE IF EXISTS T_INVOICEUSEDETAIL CASCADE;
CREATE TABLE T_INVOICEUSEDETAIL (
    ID numeric,
    CURRENTINVOICE varchar,
    OLDINVOICE varchar,
    INVOICESTATE numeric,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    INVOICETYPE varchar
);

DROP TABLE IF EXISTS T_ITEMUNITPRICE_SET CASCADE;
CREATE TABLE T_ITEMUNITPRICE_SET (
    FEETYPEID varchar,
    ITEMID varchar,
    MEDICAREUNITPRICE numeric
);

DROP TABLE IF EXISTS T_LEECHDOM_ACCOUNTDETAIL CASCADE;
CREATE TABLE T_LEECHDOM_ACCOUNTDETAIL (
    BORROWAMOUNT integer,
    BORROWLEAD varchar,
    BORROWMONEY numeric,
    BORROWRETAILPRICE numeric,
    ID integer,
    LEADAMOUNT integer,
    LEADMONEY numeric,
    LEADRETAILPRICE numeric,
    LEECHDOMNO varchar,
    MARK varchar,
    OFFICEID varchar,
    OPERATEDATE timestamp,
    OPERATEDMONTH varchar,
    OPERATEDYEAR varchar,
    OPERATORID varchar,
    STOREROOMID varchar,
    SUMMARY varchar,
    TERMENDAMOUNT integer,
    TERMENDMONEY numeric,
    VOUCHERNO varchar,
    VOUCHERTYPE varchar,
    BORROWPACKAMOUNT varchar,
    LEADPACKAMOUNT varchar,
    TERMENDPACKAMOUNT varchar,
    BORROWPACKRETAILPRICE numeric,
    LEADPACKRETAILPRICE numeric,
    STARTDATETIME timestamp,
    ENDDATETIME timestamp,
    STOCKUNITID varchar,
    OPERATIONDATE timestamp
);

DROP TABLE IF EXISTS T_LEECHDOM_ALLERGY CASCADE;
CREATE TABLE T_LEECHDOM_ALLERGY (
    ALLERGYCODE varchar,
    ALLERGYID varchar,
    ALLERGYNAME varchar,
    MARK varchar,
    SPELLNO varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_CLASS CASCADE;
CREATE TABLE T_LEECHDOM_CLASS (
    LEECHDOMCLASSNO varchar,
    LEECHDOMCLASS varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_COPE CASCADE;
CREATE TABLE T_LEECHDOM_COPE (
    COPEID integer,
    STOCKUNITID varchar,
    INVOICENO varchar,
    INVOICEDATE timestamp,
    INVOICEMONEY numeric,
    PAYMONEY numeric,
    MONEY numeric
);

DROP TABLE IF EXISTS T_LEECHDOM_COPERECORD CASCADE;
CREATE TABLE T_LEECHDOM_COPERECORD (
    VOUCHERNO integer,
    SUPPLIERSID varchar,
    DRUGETYPE varchar,
    VOUCHERDATE timestamp,
    COPEMONEY numeric,
    PAYMENTMONEY numeric,
    BALANCEMONEY numeric
);

DROP TABLE IF EXISTS T_LEECHDOM_INITIALIZE CASCADE;
CREATE TABLE T_LEECHDOM_INITIALIZE (
    INITIALIZENO varchar,
    DRUGSTOREID varchar,
    STOREROOMID integer,
    LEECHDOMNO varchar,
    BATCHNO varchar,
    BATCHSERIAL varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    AMOUNT integer,
    MONEY numeric,
    OPERATOR varchar,
    OPERATETIME timestamp,
    VALIDITYDATE timestamp,
    OUTFACTORYDATE timestamp,
    OUTSTORAGENO varchar,
    MOVEAMOUNT numeric,
    MOVENO varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_PACK CASCADE;
CREATE TABLE T_LEECHDOM_PACK (
    LEECHDOMPACKID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    LEECHDOMPACK varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_PAYMENT CASCADE;
CREATE TABLE T_LEECHDOM_PAYMENT (
    PAYMENTID integer,
    COPEID integer,
    BILLNO varchar,
    STOCKUNITID varchar,
    MONEY numeric,
    BLANCEMODE varchar,
    SUMMARY varchar,
    TABLEMAKERID varchar,
    TABLEMAKERTIME timestamp,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    PAYMENTSTATE integer
);

DROP TABLE IF EXISTS T_LEECHDOM_PAYMENTDETAIL CASCADE;
CREATE TABLE T_LEECHDOM_PAYMENTDETAIL (
    ID integer,
    VOUCHERNO integer,
    BILLNO varchar,
    SUMMARY varchar,
    PAYMENTTYPE varchar,
    BEGININGBORROWING varchar,
    LEADMONEY numeric,
    TERMENDBORROWING varchar,
    TERMENDBALANCE numeric,
    BEGININGBALANCE numeric,
    BORROWMONEY numeric,
    OPERATEDYEAR varchar,
    PAYMENTDATE timestamp,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    SUPPLIERSID varchar,
    DRUGETYPE varchar,
    LEECHDOMNO varchar,
    BEGININGAMOUNT integer,
    TERMENDAMOUNT integer,
    BORROWAMOUNT integer,
    LEADAMOUNT integer,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    BEGININGPACKAMOUNT varchar,
    TERMENDPACKAMOUNT varchar,
    BORROWPACKAMOUNT varchar,
    LEADPACKAMOUNT varchar,
    INVOICEID varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_QUOTA CASCADE;
CREATE TABLE T_LEECHDOM_QUOTA (
    STOREROOMID varchar,
    LEECHDOMNO varchar,
    STORAGEUPERLIMIT numeric,
    STORAGELOWERLIMIT numeric,
    MEDICARECLASS varchar,
    MEDICAREID varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_SOURCE CASCADE;
CREATE TABLE T_LEECHDOM_SOURCE (
    LEEDOMSOURCEID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    LEECHDOMSOURCE varchar
);

DROP TABLE IF EXISTS T_LISTDRUG_STORAGE CASCADE;
CREATE TABLE T_LISTDRUG_STORAGE (
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    DRUGSTOREID varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    AMOUNT numeric,
    VALIDITY timestamp,
    PUTPLACE varchar,
    STOCKUNITID varchar
);

DROP TABLE IF EXISTS T_LISTMOVE_LEECHDOM CASCADE;
CREATE TABLE T_LISTMOVE_LEECHDOM (
    MOVENO varchar,
    SMALLMOVENO integer,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    MOVEAMOUNT numeric,
    MONEY numeric,
    PACKSTOREGEAMOUNT varchar
);

DROP TABLE IF EXISTS T_LISTWITH_LEECHDOM CASCADE;
CREATE TABLE T_LISTWITH_LEECHDOM (
    WITHDRAWNO varchar,
    SMALLWITHDRAWNO integer,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    WITHDRAWAMOUNT numeric,
    MONEY numeric,
    WITHDRAWAMOUNTSHOW varchar,
    INSTORAGENO varchar
);

DROP TABLE IF EXISTS T_LIST_DISCARD CASCADE;
CREATE TABLE T_LIST_DISCARD (
    DISCARDNO varchar,
    SMALLDISCARDNO integer,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    DISCARDAMOUNT numeric,
    MONEY numeric,
    PERIODVALIDITY timestamp,
    AMOUNTSHOW varchar,
    DISCARDAMOUNTSHOW varchar,
    DISCARDCAUSE varchar
);

DROP TABLE IF EXISTS T_LIST_STOCKPLAN CASCADE;
CREATE TABLE T_LIST_STOCKPLAN (
    STOCKNO varchar,
    SMALLSTOCKNO integer,
    LEECHDOMNO varchar,
    STOCKPRICE numeric,
    STOCKAMOUNT numeric,
    RECEIVEAMOUNT numeric,
    STOCKUNITID varchar,
    BID varchar,
    PRODUCAREA varchar,
    AUDITPRICE numeric,
    SALEAMOUNT integer,
    NSALEAMOUNT varchar,
    NOWDRUGSTOREAMOUNT varchar,
    NOWSTOREROOMAMOUNT varchar
);

DROP TABLE IF EXISTS T_LIS_ITEM CASCADE;
CREATE TABLE T_LIS_ITEM (
    ITEMID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    LISNAME varchar
);

DROP TABLE IF EXISTS T_MANUFACTURER CASCADE;
CREATE TABLE T_MANUFACTURER (
    FACTORYNAME varchar,
    PROLICENSEENDDATE timestamp,
    MEDICALDEVICESREGNO varchar,
    MEDICALDEVPROREGNO varchar,
    MANUFACTURERNO varchar,
    TEL varchar,
    ADDRESS varchar,
    FAX varchar,
    CONTACTPERSON varchar,
    EMAIL varchar,
    PRODUCTIONLICENSENO varchar,
    REMARKS varchar,
    SPELLCODE varchar,
    DEFINECODE varchar
);

DROP TABLE IF EXISTS T_MANUFACTURERPHOTO CASCADE;
CREATE TABLE T_MANUFACTURERPHOTO (
    MANUPHOTONO varchar,
    PHOTONAME varchar,
    PHOTOPATH varchar,
    PHOTOTYPE integer,
    PHOTO bytea,
    MANUFACTURERNO varchar
);

DROP TABLE IF EXISTS T_MARKINGSTANDARDSCORE CASCADE;
CREATE TABLE T_MARKINGSTANDARDSCORE (
    CONTENT varchar,
    ISINDIVIDUALVETO integer,
    ISQUALIFIED integer,
    ITEM integer,
    SCORE numeric,
    SCOREEXPLAIN varchar,
    SCOREUNITS varchar,
    STANDARDID varchar,
    STANDARDINDEX integer,
    STENCILID varchar,
    VETOTYPE varchar
);

DROP TABLE IF EXISTS T_MATCH_GLASS_PRESCRIPTION CASCADE;
CREATE TABLE T_MATCH_GLASS_PRESCRIPTION (
    MATCHGLASSPRESCRIPTIONID varchar,
    DIAGNOSEID varchar,
    MATCHGLASSTYPEID integer,
    EYEBALLLENSLEFT varchar,
    EYEBALLLENSRIGHT varchar,
    POLELENSLEFT varchar,
    POLELENSRIGHT varchar,
    AXESBITLEFT varchar,
    AXESBITRIGHT varchar,
    PRISMLEFT varchar,
    PRISMRIGHT varchar,
    FUNDUSDIRECTIONLEFT varchar,
    FUNDUSDIRECTIONRIGHT varchar,
    EYESIGHTLEFT varchar,
    EYESIGHTRIGHT varchar,
    REDRESSEYESIGHTLEFT varchar,
    REDRESSEYESIGHTRIGHT varchar,
    FARHALFPUPILDISTANCELEFT double precision,
    FARHALFPUPILDISTANCERIGHT double precision,
    NEARHALFPUPILDISTANCELEFT double precision,
    NEARHALFPUPILDISTANCERIGHT double precision,
    PUPILHIGHLEFT varchar,
    PUPILHIGHRIGHT varchar,
    DOWNADDLIGHTLEFT varchar,
    DOWNADDLIGHTRIGHT varchar,
    FARPUPILDISTANCE double precision,
    NEARPUPILDISTANCE double precision,
    DOCTORID varchar,
    MATCHGLASSPRESCRIPTIONDATE timestamp,
    OPERATORID varchar,
    MATCHGLASSSTATE integer,
    MATCHGLASSREMARK varchar,
    MACTHGLASSTYPENAME varchar
);

DROP TABLE IF EXISTS T_MATERIALMAXID CASCADE;
CREATE TABLE T_MATERIALMAXID (
    MARK varchar,
    MATERIALNO varchar,
    MAXID integer
);

DROP TABLE IF EXISTS T_MEDIBALANCE_CLINIC CASCADE;
CREATE TABLE T_MEDIBALANCE_CLINIC (
    BALANCEID varchar,
    MEDICARECODE varchar,
    PERSONNAME varchar,
    PERSONUNIT varchar,
    PERSONTYPE varchar,
    INVOICEID varchar,
    TOTALMONEY numeric,
    MEDICAREPAY numeric,
    SELFPAY numeric,
    HOSPAY numeric,
    BALANCETIME timestamp,
    BALANCEPERSONID varchar
);

DROP TABLE IF EXISTS T_MEDICAL_MATCH CASCADE;
CREATE TABLE T_MEDICAL_MATCH (
    YILEISCAL varchar,
    SPECIALSCAL varchar,
    BEDMONEY varchar,
    PERSONTYPE varchar,
    MEDICALDEPART varchar,
    REBATETYPE varchar,
    TATOLSTARTEMONEY varchar,
    STARTEMONEY varchar,
    CAPMONEY varchar,
    STARTESCAL varchar,
    REIMBURSESCAL varchar,
    MATERIALSCAL varchar,
    MEDICINESCAL varchar,
    PREVIOUSPAYSCAL varchar,
    LEASTREIMBURSE varchar,
    CIVISERVANTSTARTEMONEY1 varchar,
    CIVISERVANTSCAL1 varchar,
    CIVISERVANTSCAL2 varchar,
    CIVISERVANTSTARTEMONEY2 varchar,
    REIMBURSECOUNID varchar
);

DROP TABLE IF EXISTS T_MEDICAREBALANCE_DETAIL CASCADE;
CREATE TABLE T_MEDICAREBALANCE_DETAIL (
    BALANCEID varchar,
    MEDICAREMONEY numeric,
    BALANCECODE varchar,
    BALANCEENTRY varchar,
    SELFSCALE varchar,
    SELFMONEY numeric,
    PUBLICVALUE varchar,
    INMEDICAREMONEY numeric,
    STATUS varchar,
    OFFICIALASSISTANCESCALE varchar,
    OFFICIALASSISTANCEMONEY varchar
);

DROP TABLE IF EXISTS T_MEDICARESPECIALSET CASCADE;
CREATE TABLE T_MEDICARESPECIALSET (
    CODE integer,
    SPECIALSETNAME varchar,
    STANDARDNAME varchar,
    STANDARDVALUE double precision
);

DROP TABLE IF EXISTS T_MEDICARETYPE_REPORT CASCADE;
CREATE TABLE T_MEDICARETYPE_REPORT (
    BALANCEDATE timestamp,
    BIGMEDICAREMONEY numeric,
    CHECKSELFMONEY numeric,
    COMMONS varchar,
    INHOSDAYS integer,
    INMEDICAREMONEY numeric,
    LEECHDOMSELFMONEY numeric,
    LEECHDOMYIMONEY numeric,
    MEDICAREMONEY numeric,
    MEDICATETYPE varchar,
    OUTHOSDIAGNOSE varchar,
    OUTTOTALMONEY numeric,
    PATIENTNAME varchar,
    PERSONTYPE varchar,
    PUBLICPERSONMONEY numeric,
    REPORTID integer,
    SPECIALCHECKMONEY numeric,
    STARTMONEY numeric,
    TOTALCHARGEMONEY numeric,
    TOTALCHECKMONEY numeric,
    TOTALLEECHDOMMONEY numeric,
    TOTALMEDICAREMONEY numeric,
    TOTALMONEY numeric,
    TOTALSELFMONEY numeric,
    TOTALSERVICEMONEY numeric,
    WORKUNITTYPE varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    WORKUNIT varchar,
    MEDICARENUMBER varchar
);

DROP TABLE IF EXISTS T_MEDICARE_CANCEL CASCADE;
CREATE TABLE T_MEDICARE_CANCEL (
    CHECKDATE timestamp,
    CHECKOPERATORID varchar,
    CREATEDATE timestamp,
    CREATEOPERATORID varchar,
    ENTERHOSDATE timestamp,
    INHOSID varchar,
    MARK integer,
    PATIENTNAME varchar
);

DROP TABLE IF EXISTS T_MEDICARE_INOUTAUDITING CASCADE;
CREATE TABLE T_MEDICARE_INOUTAUDITING (
    C_COMMUNITYNUM varchar,
    PERSONTYPEID varchar,
    INHOSID varchar,
    INHOSNUMBER integer,
    OUTHOSDIAGNOSE varchar,
    C_COMMUNITYNAME varchar,
    MEDICARETOTAL numeric,
    MEDICAREINHOSNUMBER integer,
    INHOSDIAGNOSE varchar,
    DIAGNOSECARDID varchar,
    HEALCOMPLEXION varchar,
    C_HOUSEHOLDCARDNUM varchar,
    C_TIMEJOINMEDICARE timestamp,
    R_TREATMENT varchar,
    R_RELATIVETEL varchar,
    SINGLEDISEASEID varchar,
    DIAGNOSEID varchar,
    REBATEID varchar,
    INAUDITINGTIME timestamp,
    STATUSFLAG integer,
    MAXARREARAGE numeric,
    MEDICAREPAYMENT numeric,
    OUTAUDITINGPERSONID varchar,
    OUTAUDITINGTIME timestamp,
    INAUDITINGCONCEIT varchar,
    INAUDITINGPERSONID varchar,
    WORKUNITTYPE varchar,
    RETIRE varchar,
    BASICMONEY numeric,
    INHOSTYPE varchar,
    MEDICPAY numeric,
    OFFICIAL numeric,
    TOTALASSISTANCE numeric,
    REGISTERID varchar,
    INHOSOFFICEID varchar,
    INHOSDATE timestamp,
    REGISTERDATE timestamp,
    SINGLELIMITMONEY numeric,
    SINGLEREMINDMONEY numeric,
    FEETYPEID varchar,
    INDUSTRIALINJURY varchar,
    WORKUNITID varchar
);

DROP TABLE IF EXISTS T_MEDICINE_CLASS CASCADE;
CREATE TABLE T_MEDICINE_CLASS (
    CLASSID integer,
    CODENO varchar,
    CUSTOMNO varchar,
    MEDICINECLASS varchar,
    SPELLNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_MEDICINE_MAINTENANCE CASCADE;
CREATE TABLE T_MEDICINE_MAINTENANCE (
    CHARGETYPEID varchar,
    MEDICINEID varchar,
    MEDICINETYPEID varchar
);

DROP TABLE IF EXISTS T_MEDICREPORT_DETAIL CASCADE;
CREATE TABLE T_MEDICREPORT_DETAIL (
    DETAILNAME varchar,
    INHOSID varchar,
    INHOSTIMES integer,
    MONEY numeric
);

DROP TABLE IF EXISTS T_MEDIC_STORAGE CASCADE;
CREATE TABLE T_MEDIC_STORAGE (
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    PHARMACYID varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    AMOUNT numeric,
    STOCKUNITID varchar,
    PERIODVALIDITY timestamp,
    PUTPLACE varchar,
    NEWBATCHSERIAL smallint,
    BANSELL varchar
);

DROP TABLE IF EXISTS T_METHODS CASCADE;
CREATE TABLE T_METHODS (
    MID varchar,
    MNAME varchar,
    COMMENTARY varchar,
    DETAIL varchar,
    VALUETYPE varchar,
    METHODTYPE varchar
);

DROP TABLE IF EXISTS T_MINORITY CASCADE;
CREATE TABLE T_MINORITY (
    MINORITYID varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    MINORITY varchar
);

DROP TABLE IF EXISTS T_MOVE_LEECHDOM CASCADE;
CREATE TABLE T_MOVE_LEECHDOM (
    MOVENO varchar,
    ORIGINALDEPTID varchar,
    EXISTINGDEPTID varchar,
    MOVEDATE timestamp,
    MOVEPERSON varchar,
    ACCEPTPERSON varchar,
    MOVETIME timestamp,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    MOVESTATE integer,
    OUTSUMMARK integer,
    INSUMMARK integer,
    OUTSTORAGENO varchar,
    ACCEPTUNITID varchar,
    OUTSTORAGESTATE integer,
    OUTSTORAGEMODE varchar,
    OUTUNITID varchar
);

DROP TABLE IF EXISTS T_NOVITIATE_INFO CASCADE;
CREATE TABLE T_NOVITIATE_INFO (
    NOVID varchar,
    NOVTEACHERID varchar,
    NOVWORK varchar,
    OPERATORID varchar,
    OPERATORTIME timestamp
);

DROP TABLE IF EXISTS T_NURSEAFFAIR CASCADE;
CREATE TABLE T_NURSEAFFAIR (
    NURSEAFFAIRID varchar,
    NURSEAFFAIRNAME varchar,
    REMARK varchar
);

DROP TABLE IF EXISTS T_OFFICE CASCADE;
CREATE TABLE T_OFFICE (
    OFFICE varchar,
    BEDAMOUNT numeric,
    CODENO varchar,
    CUSTOMNO varchar,
    DEPARTMENT varchar,
    DISEASEAREA varchar,
    EXPLANATION varchar,
    HASCHILD numeric,
    LIMITFUND numeric,
    LINK integer,
    OFFICEADDRESS varchar,
    OFFICEID varchar,
    OFFICETYPE varchar,
    PARENTID numeric,
    POSITION varchar,
    SERVICEOBJECT varchar,
    SPELLNO varchar,
    STOPDATE timestamp,
    STOPFLAG integer,
    STOPOPERATOR varchar,
    STROKENO varchar,
    WORKKIND varchar
);

DROP TABLE IF EXISTS T_OFFICECOUNT_STORAGE CASCADE;
CREATE TABLE T_OFFICECOUNT_STORAGE (
    OFFICEID varchar,
    AMOUNT numeric,
    BANSELL varchar,
    PUTPLACE varchar,
    LEECHDOMNO varchar
);

DROP TABLE IF EXISTS T_OFFICEDRUG_STORAGE CASCADE;
CREATE TABLE T_OFFICEDRUG_STORAGE (
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    OFFICEID varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    AMOUNT numeric,
    VALIDITY timestamp,
    PUTPLACE varchar,
    STOCKUNITID varchar
);

DROP TABLE IF EXISTS T_OFFICELISTSTOCK_PLAN CASCADE;
CREATE TABLE T_OFFICELISTSTOCK_PLAN (
    APPNO varchar,
    APPSMALLNO integer,
    LEECHDOMNO varchar,
    STOCKAMOUNT numeric,
    REMARK varchar,
    USEAMOUNT varchar,
    MONEY numeric,
    AMOUNT varchar
);

DROP TABLE IF EXISTS T_OFFICESTOCK_PLAN CASCADE;
CREATE TABLE T_OFFICESTOCK_PLAN (
    APPNO varchar,
    APPOFFICEID varchar,
    APPDATE timestamp,
    APPSTATUS integer,
    SUBMITOFFICEID varchar,
    AUDITINGDATE timestamp,
    BACKCAUSE varchar,
    BACKOPERATORID varchar,
    BACKDATE timestamp,
    ISSUMMARY integer,
    APPREMARK varchar
);

DROP TABLE IF EXISTS T_OPERATIONLOG CASCADE;
CREATE TABLE T_OPERATIONLOG (
    DLLNAME varchar,
    EXECUTIONTIME varchar,
    MODULE varchar,
    OPERATORID varchar,
    OPERATORTIME timestamp
);

DROP TABLE IF EXISTS T_OPERATOR CASCADE;
CREATE TABLE T_OPERATOR (
    OPERATORNAME varchar,
    ACCEPTMSGTYPE varchar,
    CANCHINESEMED varchar,
    CANMATERIAL varchar,
    CANPATENTMED varchar,
    CANWESTMED varchar,
    CHINESEMEDSTORE varchar,
    CODENO varchar,
    MATERIALSTORE varchar,
    OPERATORID varchar,
    PASSWORD varchar,
    PATENTMEDSTORE varchar,
    PURVIEWITEM varchar,
    ROLEID varchar,
    USERID varchar,
    WESTMEDSTORE varchar,
    REGISTERCLASS varchar,
    REGISTERTYPEID integer
);

DROP TABLE IF EXISTS T_OPERATORLOGINLOG CASCADE;
CREATE TABLE T_OPERATORLOGINLOG (
    LOGINOFFICEID varchar,
    LOGINSUCCESS timestamp,
    OPERATORCODE varchar,
    USERID varchar
);

DROP TABLE IF EXISTS T_OPERATOR_INVOICE CASCADE;
CREATE TABLE T_OPERATOR_INVOICE (
    CURRNUMBER varchar,
    OPERATORID varchar,
    SURPLUSNUMBER varchar,
    INVOICETYPE varchar,
    STARTNUMBER varchar,
    ENDNUMBER varchar,
    ID numeric
);

DROP TABLE IF EXISTS T_OPERLEVEANDAUTIMICROBIAL CASCADE;
CREATE TABLE T_OPERLEVEANDAUTIMICROBIAL (
    LEECHDOMDETAILNO varchar,
    FIRSTCLASS varchar,
    SECODECLASS varchar,
    THREECLASS varchar,
    FOURCLASS varchar,
    EDITTIME timestamp,
    EDITPEOPLE varchar
);

DROP TABLE IF EXISTS T_OUTLIST_STOREROOM CASCADE;
CREATE TABLE T_OUTLIST_STOREROOM (
    OUTSTORAGENO varchar,
    SMALLSTORAGENO integer,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    AMOUNT integer,
    MONEY numeric,
    BUYMONEY numeric,
    STORAGEAMOUNT integer,
    STORAGEPACKAMOUNT varchar,
    VALIDITY timestamp,
    APPENDPRICE numeric,
    INSTORAGENO varchar,
    WITHDRAWAMOUNT numeric,
    WITHDRAWNO varchar
);

DROP TABLE IF EXISTS T_OUT_STOREROOM CASCADE;
CREATE TABLE T_OUT_STOREROOM (
    OUTSTORAGENO varchar,
    OUTUNITID varchar,
    ACCEPTUNITID varchar,
    OUTSTORAGEDATE timestamp,
    ACCEPTPERSON varchar,
    ACCOUNTANT varchar,
    OUTSTORAGEPERSON varchar,
    TABLEMAKERID varchar,
    OUTSTORAGETIME timestamp,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    OUTSTORAGESTATE integer,
    COMMENTARY varchar,
    OUTSTORAGEMODE varchar,
    SUMMARK integer,
    WITHDRAWNO varchar,
    WITHDRAWUNITID varchar
);

DROP TABLE IF EXISTS T_PATIENTSTATUS_INFO CASCADE;
CREATE TABLE T_PATIENTSTATUS_INFO (
    ISDISPLAY integer,
    OPERATORID varchar,
    OPERATORTIME timestamp,
    STATUEMEDORD varchar,
    STATUSID varchar,
    STATUSNAME varchar,
    STATUSTYPE varchar
);

DROP TABLE IF EXISTS T_PATIENTSTATUS_RECORD CASCADE;
CREATE TABLE T_PATIENTSTATUS_RECORD (
    INHOSID varchar,
    INHOSTIMES integer,
    OPERATORID varchar,
    OPERATORTIME timestamp,
    STATUSCONTENT varchar,
    STATUSID varchar
);

DROP TABLE IF EXISTS T_PATIENT_INFO CASCADE;
CREATE TABLE T_PATIENT_INFO (
    PATIENTNAME varchar,
    SEX varchar,
    BIRTHDAY timestamp,
    AGE numeric,
    PATHOPHYSIOLOGICAL varchar,
    MARRIAGESTATUS varchar,
    NATIONALITY varchar,
    COUNTYSANJAK varchar,
    IDENTITYCARD varchar,
    ADDRESS varchar,
    CODENO varchar,
    DIAGNOSEID varchar,
    IDENTITYNAME varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    MARK varchar,
    MEDICARETYPE varchar,
    WORKUNIT varchar,
    REGISTEREDADDRESS varchar,
    NATION varchar,
    CASENUMBER varchar,
    EMPLOYMENT varchar,
    TELEPHONE varchar,
    MOBILE varchar,
    UNITPOSTCODE varchar,
    SICKTYPE varchar,
    UNITTELEPHONE varchar,
    CARDID varchar,
    MEDICARESAFETYID varchar,
    POSTALCODE varchar,
    REGISTEREDTELE varchar,
    ACCESSIONTIME timestamp,
    HOMEPLACE varchar,
    INSURER varchar,
    POLICY varchar,
    COMPACTUNIT varchar,
    AGEUNIT varchar,
    AVOIRDUPOIS numeric,
    ALLERGY varchar,
    FEEOTHER varchar,
    RANK varchar,
    SECRECYCLASS varchar,
    ISBLOCKADE varchar,
    CSD_COUNTY varchar
);

DROP TABLE IF EXISTS T_PHYSIOLOGYSTATE CASCADE;
CREATE TABLE T_PHYSIOLOGYSTATE (
    MARK varchar,
    STATEID varchar,
    STATENAME varchar
);

DROP TABLE IF EXISTS T_PRECARD CASCADE;
CREATE TABLE T_PRECARD (
    CARDID varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS T_PREGNANTREPEATRECORD CASCADE;
CREATE TABLE T_PREGNANTREPEATRECORD (
    ABDOMINALROUND varchar,
    BLOODPRESSURE varchar,
    CHECKUPDATE timestamp,
    DIAGNOSEID varchar,
    DIRECTION varchar,
    DOCTOR varchar,
    EDEMA varchar,
    FETALHEARTRATE integer,
    FUNDUSHIGH integer,
    GUIDANCEPROCESSING varchar,
    HEMACHROME varchar,
    LINKUP varchar,
    OUTPATIENTID varchar,
    PREGNANTWEEK varchar,
    PRESSENTATION varchar,
    PRINTTYPE integer,
    REPEATERID integer,
    SUBJECTIVESYMPTON varchar,
    URINEPROTEIN varchar,
    WEIGHT double precision
);

DROP TABLE IF EXISTS T_PRIVILEGE_SET CASCADE;
CREATE TABLE T_PRIVILEGE_SET (
    PRIVILEGEITEMID varchar,
    PRIVILEGEITEM varchar,
    PRIVILEGEITEMSCAL numeric
);

DROP TABLE IF EXISTS T_PRODUCTAREA CASCADE;
CREATE TABLE T_PRODUCTAREA (
    PRODUCTAREAID varchar,
    PRODUCTAREA varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_PROVINCE CASCADE;
CREATE TABLE T_PROVINCE (
    PROVINCEID varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    PROVINCE varchar
);

DROP TABLE IF EXISTS T_QUALITYGRADINGSTENCILSCORE CASCADE;
CREATE TABLE T_QUALITYGRADINGSTENCILSCORE (
    BASICREQUIREMENTS varchar,
    CREATETIME timestamp,
    CREATEUSER varchar,
    PROJECTINDEX integer,
    PROJECTNAME varchar,
    SCORE numeric,
    SCOREID varchar,
    STENCILID varchar
);

DROP TABLE IF EXISTS T_REBATESETTING CASCADE;
CREATE TABLE T_REBATESETTING (
    REBATESETTINGID varchar,
    REBATEID varchar,
    CLINICSTARTMONEY integer,
    INHOSSTARTMONEY integer,
    CLINICSECTACCOUNT integer,
    INHOSSECTACCOUNT integer
);

DROP TABLE IF EXISTS T_RECKONACCOUNTS CASCADE;
CREATE TABLE T_RECKONACCOUNTS (
    SETTLEID numeric,
    OPERATORID varchar,
    SETTLEDATE timestamp,
    OPERATEDATE timestamp,
    SETTLEOPERATORID varchar,
    SETTLETYPE varchar
);

DROP TABLE IF EXISTS T_RECKONACCOUNTS_TIME CASCADE;
CREATE TABLE T_RECKONACCOUNTS_TIME (
    OPERATORID varchar,
    STARTTIME timestamp,
    ENDTIME timestamp,
    RECKONACCOUNTSTYPE varchar,
    ACCOUNTMARK integer,
    PHARMACYBALANCETIME timestamp
);

DROP TABLE IF EXISTS T_REGISTER_BLACKLIST CASCADE;
CREATE TABLE T_REGISTER_BLACKLIST (
    IDENTITYCARD varchar,
    IDENTITYNAME varchar,
    LOCKSTATE integer,
    PATIENTNAME varchar,
    TELEPHONE varchar
);

DROP TABLE IF EXISTS T_REGISTER_INFO CASCADE;
CREATE TABLE T_REGISTER_INFO (
    REGISTERID varchar,
    DIAGNOSEID varchar,
    BESPEAKID varchar,
    REGISTERCLASS varchar,
    REGISTERFEE numeric,
    EXAMINEMONEY numeric,
    CASECOST numeric,
    OPERATEDATE timestamp,
    BALANCEMARK varchar,
    OVERTYPETIMES numeric,
    INVOICEID varchar,
    CHARGEMARK integer,
    CANCELMARK integer,
    CASHDEFRAY numeric,
    ACCOUNTDEFRAY numeric,
    DISCOUNTDEFRAY numeric,
    REGISTEROFFICEID varchar,
    DOCTORID varchar,
    OPERATORID varchar,
    DIAGNOSESTATE integer,
    CHECKFEE numeric,
    BESPEAKMONEY numeric,
    BALANCESTATE integer,
    BALANCEDATE timestamp,
    BALANCEOPERATOR varchar,
    INVOICEDATE timestamp,
    INVOICEOPERATOR varchar,
    OPERATIONDATE timestamp,
    REGISTEROFFICE varchar,
    DOCTOR varchar,
    OPERATOR varchar,
    MONEY numeric,
    SELFMONEY numeric,
    BILLFEE numeric,
    EXECOFFICEID varchar,
    ECIPENUM varchar,
    ACCOUNTBALANCE numeric,
    ITEMID varchar,
    AMOUNT numeric,
    UNITPRICE numeric,
    SICKTYPEID varchar,
    UNITECODE varchar,
    SICKNESS1 varchar,
    SICKNESS2 varchar,
    SICKNESS3 varchar
);

DROP TABLE IF EXISTS T_RELIEF CASCADE;
CREATE TABLE T_RELIEF (
    USERID varchar,
    TYPEID varchar,
    WORKDATE timestamp,
    BESPEAKLIMITNO integer,
    BESPEAKNO integer,
    REGISTERLIMITNO integer,
    REGISTERNO integer,
    STOPFLAG integer
);

DROP TABLE IF EXISTS T_REQUESTINVALIDRECORD CASCADE;
CREATE TABLE T_REQUESTINVALIDRECORD (
    REQUISITIONNO varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS T_ROLE CASCADE;
CREATE TABLE T_ROLE (
    ROLEID varchar,
    CODENO varchar,
    ROLE varchar,
    SPELLNO varchar,
    COMMENTARY varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_ROLE_PRIVILEGE CASCADE;
CREATE TABLE T_ROLE_PRIVILEGE (
    PRIVID varchar,
    NODEID varchar,
    PARENTNODE varchar,
    ISENDNODE varchar,
    ROLEID varchar,
    ISTOOLBAR integer,
    BARCAPTION varchar,
    BARORDER integer
);

DROP TABLE IF EXISTS T_SCOREINFO CASCADE;
CREATE TABLE T_SCOREINFO (
    INHOSID varchar,
    SCOREID varchar,
    EXAMINETYPE integer,
    EXAMINETYPEID varchar,
    GRADEDATE timestamp,
    EXAMINETYPEDATE timestamp,
    GRADEUSER varchar,
    INHOSTIME integer,
    FINALSCORE numeric,
    CASEHISTORYLEVEL varchar
);

DROP TABLE IF EXISTS T_SECT_MONEY_SETTINT CASCADE;
CREATE TABLE T_SECT_MONEY_SETTINT (
    ID varchar,
    REBATEID varchar,
    SHAREPUBLICSCALE numeric,
    COMMENT varchar,
    STOPMONEY numeric,
    SELFRATE numeric
);

DROP TABLE IF EXISTS T_SINGLEDISEASE CASCADE;
CREATE TABLE T_SINGLEDISEASE (
    SICKNESSID varchar,
    LIMITEDMONEY numeric,
    REMINDMONEY numeric
);

DROP TABLE IF EXISTS T_SPICEACTION CASCADE;
CREATE TABLE T_SPICEACTION (
    ACTIONID varchar,
    SPICEACTION varchar,
    ITEMID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_STOCK_PLAN CASCADE;
CREATE TABLE T_STOCK_PLAN (
    STOCKNO varchar,
    STOREROOMID varchar,
    PLANDATE timestamp,
    WEAVEPERSONID varchar,
    WEAVETIME timestamp,
    AUDITINGPERSONID varchar,
    AUDITINGIDEA varchar,
    AUDITINGTIME timestamp,
    STOCKSTATE integer,
    BUILDMETHOD varchar
);

DROP TABLE IF EXISTS T_STORAGEMIDST CASCADE;
CREATE TABLE T_STORAGEMIDST (
    ENDTIME timestamp,
    OFFICEID varchar,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    UPAMOUNT numeric,
    INAMOUNT numeric,
    OUTAMOUNT numeric,
    DISCARDAMOUNT numeric,
    WITHDRAWINAMOUNT numeric,
    WITHDRAWOUTAMOUNT numeric,
    MOVEINAMOUNT numeric,
    MOVEOUTAMOUNT numeric,
    ADJUSTAMOUNT numeric,
    DOWMAMOUNT numeric,
    PERIOD varchar,
    UPTIME timestamp
);

DROP TABLE IF EXISTS T_SUPPLIER CASCADE;
CREATE TABLE T_SUPPLIER (
    SUPPLIERNO varchar,
    SUPPLIERNAME varchar,
    TEL varchar,
    ADDRESS varchar,
    CORPORATION varchar,
    EMAIL varchar,
    POSTCODE varchar,
    REMARKS varchar,
    PERMITNO varchar,
    PERMITENDDATE timestamp,
    LICENSENO varchar,
    LICENSEENDDATE timestamp,
    TAXREGNO varchar,
    ORGANIZATIONCODE varchar,
    FAX varchar,
    IDENTITYID varchar,
    TORIGHTNO varchar,
    TORIGHTENDDATE timestamp,
    QANO varchar,
    QAENDDATE timestamp,
    HIGHERSUPPLIERNO varchar,
    SPELLCODE varchar,
    ORGANIENDDATE timestamp,
    ATTORNEYNO varchar,
    ATTORNEYENDDATE timestamp,
    DEFINECODE varchar,
    SUPPLIERLEVEL integer
);

DROP TABLE IF EXISTS T_SUPPLIERPHOTO CASCADE;
CREATE TABLE T_SUPPLIERPHOTO (
    SUPPLIERNO varchar,
    PHOTO bytea,
    SUPPLIERPHOTONO varchar,
    PHOTONAME varchar,
    PHOTOPATH varchar,
    PHOTOTYPE integer
);

DROP TABLE IF EXISTS T_SYSTEM_MODULE CASCADE;
CREATE TABLE T_SYSTEM_MODULE (
    MODULENO varchar,
    MODULENAME varchar,
    MAINVERSIONNO varchar,
    SUBVERSIONNO varchar,
    LASTCHANGETIME timestamp,
    ISREGISTER integer
);

DROP TABLE IF EXISTS T_TABLE_DICTIONARY CASCADE;
CREATE TABLE T_TABLE_DICTIONARY (
    TABLENAME varchar,
    CHINESENAME varchar,
    RELATIONTABLE varchar,
    TABLETYPE varchar,
    VESTSYSTEM varchar,
    DICTIONARYID varchar
);

DROP TABLE IF EXISTS T_TENDERCATEGORY CASCADE;
CREATE TABLE T_TENDERCATEGORY (
    TENDERCATEGORYNO varchar,
    TENDERCATEGORY varchar
);

DROP TABLE IF EXISTS T_TENDERINFORMATION CASCADE;
CREATE TABLE T_TENDERINFORMATION (
    TENDERINFONO varchar,
    SUPPLIERNO varchar,
    TENDERCATEGORYNO varchar,
    GOODSID varchar,
    TENDERDATE timestamp,
    SUPPLYSTARTDATE timestamp,
    SUPPLYSTOPDATE timestamp,
    SINGLEPRICE numeric,
    STATE integer,
    ARCHIVENO varchar,
    REMARKS varchar
);

DROP TABLE IF EXISTS T_TOXICITY_TYPE CASCADE;
CREATE TABLE T_TOXICITY_TYPE (
    TOXICITYID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    TOXICITY varchar
);

DROP TABLE IF EXISTS T_TWO_STORAGE CASCADE;
CREATE TABLE T_TWO_STORAGE (
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    DRUGSTOREID integer,
    BATCHNO varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    AMOUNT numeric,
    STOCKUNITID varchar,
    VALIDITY timestamp,
    PUTPLACE varchar
);

DROP TABLE IF EXISTS T_USERS CASCADE;
CREATE TABLE T_USERS (
    USERNAME varchar,
    SEX varchar,
    VESTDEPT varchar,
    BESPEAKLIMITNO numeric,
    BIRTHDAY timestamp,
    CODENO varchar,
    CUSTOMNO varchar,
    DIPLOMA varchar,
    DUTY varchar,
    EXAMINEMONEY numeric,
    EXAMINENAME varchar,
    LABORAGENO varchar,
    NATION varchar,
    OFFICEID varchar,
    PHOTO bytea,
    PLEDGEMONEY numeric,
    PRESCRIPTIONRIGHT integer,
    REGISTERLIMITNO numeric,
    ROLE varchar,
    SPELLNO varchar,
    STOPDATE timestamp,
    STOPFLAG integer,
    STOPOPERATOR varchar,
    STROKENO varchar,
    USERID varchar,
    WORKKIND varchar,
    CONTROLAREA varchar
);

DROP TABLE IF EXISTS T_WITHDRAW_LEECHDOM CASCADE;
CREATE TABLE T_WITHDRAW_LEECHDOM (
    WITHDRAWNO varchar,
    WITHDRAWMODE varchar,
    DEPARTMENTID varchar,
    WITHDRAWUNITID varchar,
    WITHDRAWDATE timestamp,
    WITHDRAWCAUSE varchar,
    SUBSPRINCIPAL varchar,
    ACCOUNTANT varchar,
    OPERTSPRINCIPAL varchar,
    TABLEMAKERID varchar,
    WITHDRAWTIME timestamp,
    AUDITINGPERSONID varchar,
    AUDITINGTIME timestamp,
    WITHDRAWSTATE integer,
    WITHDRAWMONEY varchar,
    PAYMENT varchar,
    INSTORAGENO varchar,
    SUMMARK integer,
    ACCEPTUNITID varchar,
    OUTSTORAGENO varchar,
    OUTSTORAGESTATE integer
);

DROP TABLE IF EXISTS T_WORKKIND CASCADE;
CREATE TABLE T_WORKKIND (
    WORKKINDID varchar,
    WORKKIND varchar,
    SPELLNO varchar,
    CODENO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_WORKSETTING CASCADE;
CREATE TABLE T_WORKSETTING (
    OPERATORID varchar,
    ATTRIBUTE varchar,
    ATTRIBUTEVALUE varchar,
    CONTROLTYPE varchar
);

DROP TABLE IF EXISTS T_WORKSETTING_DIC CASCADE;
CREATE TABLE T_WORKSETTING_DIC (
    WORKSETTINGID varchar,
    WORKSETTINGNAME varchar,
    CODENO varchar,
    SPELLNO varchar,
    DEFAULTVALUE varchar,
    WORKSETTINGTYPE varchar,
    REFERENCEVALUE varchar,
    STOPFLAG integer,
    REMARK varchar,
    CONTROLTYPE varchar,
    CREATETIME timestamp
);

DROP TABLE IF EXISTS T_WORTH_TYPE CASCADE;
CREATE TABLE T_WORTH_TYPE (
    WORTHID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    WORTH varchar
);

DROP TABLE IF EXISTS YBJK_CENTERITEM CASCADE;
CREATE TABLE YBJK_CENTERITEM (
    FLAG varchar,
    ITEMDATAYB numeric,
    ITEMMEMO varchar,
    ITEMNAMEYB varchar,
    ITEMNOYB varchar,
    ITEMTYPE varchar,
    FPXMMC varchar,
    YBXM varchar,
    YPLBMC varchar,
    YPLBBH varchar
);

DROP TABLE IF EXISTS YBJK_CORRESPONDINGITEM CASCADE;
CREATE TABLE YBJK_CORRESPONDINGITEM (
    FLAG varchar,
    ITEMDATAHIS numeric,
    ITEMDATAYB numeric,
    ITEMMEMO varchar,
    ITEMNAMEHIS varchar,
    ITEMNAMEYB varchar,
    ITEMNOHIS varchar,
    ITEMNOYB varchar,
    ITEMTYPE varchar,
    REIMBURSEID smallint,
    SCALESELF double precision,
    SPECS varchar,
    RETAILPRICE double precision,
    FPXMMCYB varchar,
    FPXMBH smallint,
    YBXMYB varchar
);

DROP TABLE IF EXISTS YBJK_MAXLSH CASCADE;
CREATE TABLE YBJK_MAXLSH (
    LSHTYPE varchar,
    MZLSH integer,
    ZYLSH integer
);

DROP TABLE IF EXISTS YBMTACCOUNTDETAIL CASCADE;
CREATE TABLE YBMTACCOUNTDETAIL (
    RETURNSELFMONEY numeric,
    SELFMONEY numeric,
    MTACCOUNTDETAILNO varchar,
    CLINICRECIPEID varchar,
    RECIPELISTNUM integer,
    ITEMID varchar,
    TOTALAMOUNT numeric,
    TOTALMONEY numeric,
    DIAGNOSEID varchar,
    REGISTERID varchar,
    MTAPPLYNO varchar,
    RECORDMAKE integer,
    OPERATRTIME timestamp,
    RECIPETIME timestamp,
    RETURNYKA056 numeric,
    RETURNYKA096 numeric,
    RETURNYKA057 numeric,
    RETURNYKA299 numeric,
    RETURNYKA111 numeric,
    RECIPETYPE varchar,
    CANCELMAKE integer,
    DIAGNOSENO integer,
    LASTOPERATOR varchar,
    ITEM1 varchar,
    ITEM2 varchar,
    ITEMNAME varchar,
    UNITPRICE numeric,
    SPECS varchar,
    UNIT varchar,
    ITEM3 varchar,
    ITEM4 varchar,
    ITEM5 varchar,
    SUMMARY varchar
);

DROP TABLE IF EXISTS YBMTADVANCERECORD CASCADE;
CREATE TABLE YBMTADVANCERECORD (
    MTADVANCENO varchar,
    LASTOPERATERTIME timestamp,
    CANCELMARK integer,
    PAYMODE varchar,
    RECEIPTID varchar,
    CHEQUENO varchar,
    BUSINEBANK varchar,
    MTAPPLYNO varchar,
    MONEY numeric,
    LASTOPERATORID varchar
);

DROP TABLE IF EXISTS YBMTAPPLY CASCADE;
CREATE TABLE YBMTAPPLY (
    MTAPPLYNO varchar,
    REGISTERID varchar,
    DIAGNOSEID varchar,
    NAME varchar,
    MEDICARNO varchar,
    SEX varchar,
    AGE varchar,
    WORKUNITCODE varchar,
    WORKUNITNAME varchar,
    APPLYDISEASE varchar,
    DIAGNOSISDISEASES varchar,
    STARTDATE timestamp,
    ENDDATE timestamp,
    AUDITMAKE integer,
    UPLOADMAKE integer,
    BALANCEMAKE integer,
    REGISTERMAKE integer,
    DOCTORID varchar,
    AUDITMAN varchar,
    AUDITDATE timestamp,
    APPLYDATE timestamp,
    BALANCEDATE timestamp,
    TELEPHONE varchar,
    RETURNYKC112 varchar,
    RETURNAAC001 varchar,
    RETURNAKA130 varchar,
    RETURNAKC021 varchar,
    RETURNYAB003 varchar,
    RETURNAKC190 varchar,
    RETURNAAC006 timestamp,
    RETURNYKA115 varchar,
    RETURNYKA119 varchar,
    TOTALCONSUMEMONEY numeric,
    ADVANCEMONEY numeric,
    ALLOWARREARAGEMONEY numeric,
    SELFMONEY numeric
);

DROP TABLE IF EXISTS YBMTAPPLYCHANGE CASCADE;
CREATE TABLE YBMTAPPLYCHANGE (
    RECORDID varchar,
    MTAPPLYCHANGENO varchar,
    MTAPPLYNO varchar,
    CHANGEDATE timestamp,
    CHANGETYPE varchar,
    MTAPPLYDETAILNO varchar,
    HISITEMNO varchar,
    HISITEMNAME varchar,
    MEDITEMNO varchar,
    MTUSAGE integer,
    USEAMOUNT numeric,
    MTCYCLE integer,
    APPLYTOTALAMOUNT numeric,
    HISITEMNO1 varchar,
    HISITEMNAME1 varchar,
    MEDITEMNO1 varchar,
    MTUSAGE1 integer,
    USEAMOUNT1 numeric,
    MTCYCLE1 integer,
    APPLYTOTALAMOUNT1 numeric,
    RECORDMAKE integer,
    LASTOPERATORID varchar,
    LASTOPERATERTIME timestamp
);

DROP TABLE IF EXISTS YBMTAPPLYCHECKITEM CASCADE;
CREATE TABLE YBMTAPPLYCHECKITEM (
    MTAPPLYNO varchar,
    HISITEMNO varchar,
    MTUSAGE integer,
    USEAMOUNT integer,
    MTCYCLE integer,
    MTAPPLYCHECKITEMLNO varchar,
    HISITEMNAME varchar,
    UNPRICE numeric,
    APPLYTOTALAMOUNT numeric,
    MONEY numeric,
    STOPDATE timestamp,
    STOPFLAG integer,
    UNIT varchar
);

DROP TABLE IF EXISTS YBMTAPPLYDETAIL CASCADE;
CREATE TABLE YBMTAPPLYDETAIL (
    UNPRICE numeric,
    UNIT varchar,
    UNITAMOUNT numeric,
    MONEY numeric,
    MTAPPLYNO varchar,
    HISITEMNO varchar,
    HISITEMNAME varchar,
    MEDITEMNO varchar,
    MTUSAGE integer,
    USEAMOUNT numeric,
    MTCYCLE integer,
    APPLYTOTALAMOUNT numeric,
    USEDTOTALAMOUNT integer,
    MTAPPLYDETAILNO varchar,
    STOPFLAG integer,
    STOPDATE timestamp,
    WJBM varchar,
    ITEM1 varchar,
    ITEM2 varchar,
    ITEMTYPE varchar
);

DROP TABLE IF EXISTS YBMTAPPLYMEDDETAIL CASCADE;
CREATE TABLE YBMTAPPLYMEDDETAIL (
    MTAPPLYNO varchar,
    HISITEMNO varchar,
    MEDITEMNO varchar,
    MTUSAGE integer,
    USEAMOUNT numeric,
    MTCYCLE integer,
    APPLYTOTALAMOUNT numeric,
    MTAPPLYMEDDETAILNO varchar,
    HISITEMNAME varchar,
    UPLOADTIME timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS YBMTBALANCE CASCADE;
CREATE TABLE YBMTBALANCE (
    PAYFEETOTALMONEY numeric,
    BALANCEDATE timestamp,
    SELFCOPEMONEY numeric,
    MTBALANCENO varchar,
    MTAPPLYNO varchar,
    MEDICALAKA190 varchar,
    RETURNYKA103 varchar,
    RETURNAKA130 varchar,
    RETURNYKD007 varchar,
    RETURNAAC001 varchar,
    RETURNAKB020 varchar,
    RETURNAAE011 varchar,
    RETURNAAE036 timestamp,
    RETURNYKA055 numeric,
    RETURNYKA056 numeric,
    RETURNYKA111 numeric,
    RETURNYKA057 numeric,
    RETURNYKC177 numeric,
    RETURNYKA107 numeric,
    RETURNYKA065 numeric,
    RETURNYKH012 numeric,
    RETURNYAB003 varchar,
    LASTOPERATORID varchar,
    LASTOPERATERTIME timestamp,
    RECORDMAKE integer,
    TOTALMONEY numeric,
    DISCOUNTDEFRAY numeric,
    SELFMONEY numeric
);

DROP TABLE IF EXISTS YBMTFEEDETAIL CASCADE;
CREATE TABLE YBMTFEEDETAIL (
    FEETYPE varchar,
    RECORDMAKE integer,
    MTFEEDETAILNO varchar,
    MTAPPLYNO varchar,
    DIAGNOSEID varchar,
    THETOTALMONEY numeric,
    THESELFMONEY numeric,
    DIAGNOSENO integer,
    LASTOPERATORID varchar,
    LASTOPERATERTIME timestamp,
    THESELFCOPEMONEY numeric,
    FEEMAKE integer,
    INVOICEID varchar,
    ITEM1 varchar,
    ITEM2 varchar
);

DROP TABLE IF EXISTS YB_BZ_INFO CASCADE;
CREATE TABLE YB_BZ_INFO (
    JBBM varchar,
    JBDJ varchar,
    JBMC varchar,
    JBZL varchar,
    PRE0 varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    PRE4 varchar,
    PRE5 varchar,
    PRE6 varchar,
    PRE7 varchar,
    PRE8 varchar,
    PRE9 varchar,
    PYZJM varchar,
    REMARK varchar,
    WBZJM varchar,
    MEDICARETYPE integer
);

DROP TABLE IF EXISTS YB_CHARGETYPE_INFO CASCADE;
CREATE TABLE YB_CHARGETYPE_INFO (
    AKA063 varchar,
    AKA110 varchar,
    AKA111 varchar,
    AKA112 varchar
);

DROP TABLE IF EXISTS YB_CODE_INFO CASCADE;
CREATE TABLE YB_CODE_INFO (
    MEDICARETYPE integer,
    CLASSCODE varchar,
    CLASSNAME varchar,
    CODE varchar,
    CODENAME varchar
);

DROP TABLE IF EXISTS YB_EQUIPMENT_INFO CASCADE;
CREATE TABLE YB_EQUIPMENT_INFO (
    AAE013 varchar,
    AAE035 timestamp,
    AKA030 varchar,
    AKA032 varchar,
    AKA063 varchar,
    AKA064 varchar,
    AKA066 varchar,
    AKA068 numeric,
    AKA070 varchar,
    AKA071 numeric,
    AKA072 varchar,
    AKA100 varchar,
    AKA101 varchar,
    AKA102 varchar,
    AKA103 varchar,
    AKA104 varchar,
    AKA105 varchar,
    AKA106 varchar
);

DROP TABLE IF EXISTS YB_EXAMINE_INFO CASCADE;
CREATE TABLE YB_EXAMINE_INFO (
    AAA104 varchar,
    AAE011 varchar,
    AAE013 varchar,
    AAE030 timestamp,
    AAE031 timestamp,
    AAE035 timestamp,
    AAE036 timestamp,
    AAE101 varchar,
    AKA021 varchar,
    AKA031 varchar,
    AKA032 varchar,
    AKA063 varchar,
    AKA064 varchar,
    AKA065 varchar,
    AKA066 varchar,
    AKA068 numeric,
    AKA070 numeric,
    AKA071 numeric,
    AKA072 varchar,
    AKA073 numeric,
    AKA074 numeric,
    AKA075 numeric,
    AKA080 varchar,
    AKA082 varchar,
    AKA090 varchar,
    AKA091 varchar,
    AKA101 varchar,
    AKC069 numeric,
    ZKA001 numeric,
    ZKA004 varchar,
    DW varchar,
    JTXM varchar,
    YBLB varchar,
    SFLBDM varchar,
    XMBM varchar,
    XMMC varchar
);

DROP TABLE IF EXISTS YB_FWSS_INFO CASCADE;
CREATE TABLE YB_FWSS_INFO (
    DW varchar,
    FWSSBM varchar,
    FWSSMC varchar,
    PRE0 varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    PRE4 varchar,
    PRE5 varchar,
    PRE6 varchar,
    PRE7 varchar,
    PRE8 varchar,
    PRE9 varchar,
    PRICE numeric,
    PYZJM varchar,
    REMARK varchar,
    SFLB varchar,
    WBZJM varchar,
    XMDJ varchar,
    MEDICARETYPE integer
);

DROP TABLE IF EXISTS YB_HNJSMED CASCADE;
CREATE TABLE YB_HNJSMED (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    LEECHDOMNO varchar,
    FEETYPEID varchar,
    MEDICARETYPEID varchar,
    DETAILACCOUNTID varchar
);

DROP TABLE IF EXISTS YB_ILLNESS_INFO CASCADE;
CREATE TABLE YB_ILLNESS_INFO (
    AAE011 varchar,
    AAE036 timestamp,
    AAE041 varchar,
    AAE042 varchar,
    AAE043 varchar,
    AAE100 varchar,
    AKA066 varchar,
    AKA082 varchar,
    AKA120 varchar,
    AKA121 varchar,
    AKA122 varchar
);

DROP TABLE IF EXISTS YB_MEDICARETYPE CASCADE;
CREATE TABLE YB_MEDICARETYPE (
    CODENO varchar,
    LID varchar,
    MEMO varchar,
    SPEELNO varchar,
    TYPENAME varchar
);

DROP TABLE IF EXISTS YB_MEDICINE_INFO CASCADE;
CREATE TABLE YB_MEDICINE_INFO (
    YPMC varchar,
    SFLB varchar,
    JX varchar,
    SPELLNO varchar,
    YPBM varchar,
    AAE011 varchar,
    AAE013 varchar,
    AAE030 timestamp,
    AAE031 timestamp,
    AAE035 timestamp,
    AAE036 timestamp,
    AAE101 varchar,
    AKA021 varchar,
    AKA032 varchar,
    AKA033 varchar,
    AKA060 varchar,
    AKA061 varchar,
    AKA062 varchar,
    AKA063 varchar,
    AKA064 varchar,
    AKA065 varchar,
    AKA066 varchar,
    AKA067 varchar,
    AKA068 numeric,
    AKA070 varchar,
    AKA071 numeric,
    AKA072 varchar,
    AKA073 varchar,
    AKA074 varchar,
    AKA075 varchar,
    AKA076 varchar,
    AKA077 varchar,
    AKA078 varchar,
    AKA079 varchar,
    AKA080 varchar,
    AKA081 varchar,
    AKA082 varchar,
    AKA083 integer,
    AKA088 numeric,
    AKC069 numeric,
    AKC321 varchar,
    SPECID numeric
);

DROP TABLE IF EXISTS YB_MZSJGS CASCADE;
CREATE TABLE YB_MZSJGS (
    XMDM varchar,
    SXH varchar,
    XMMC varchar,
    JYJGDM varchar,
    JYJGJB varchar,
    OPERATOR varchar,
    OPERATETIME timestamp
);

DROP TABLE IF EXISTS YB_TOKEEPMEDICAREFEE CASCADE;
CREATE TABLE YB_TOKEEPMEDICAREFEE (
    AFFIRMOPERATOR varchar,
    AFFIRMTIME timestamp,
    CURRENTINHOSMARK integer,
    DIAGNOSEID varchar,
    DISCOUNTPAY numeric,
    INHOSID varchar,
    ISAFFIRM integer,
    ISPAY integer,
    LID varchar,
    MEDICARENO varchar,
    MEDICARETYPE varchar,
    MEMO varchar,
    PAYOPERATOR varchar,
    PAYTIME timestamp,
    PERSONALMONEY numeric,
    TOTALMONEY numeric
);

DROP TABLE IF EXISTS YB_YP_INFO CASCADE;
CREATE TABLE YB_YP_INFO (
    MEDICARETYPE integer,
    YPBM varchar,
    YPMC varchar,
    SFLB varchar,
    YPDJ varchar,
    PYZJM varchar,
    WBZJM varchar,
    PRICE varchar,
    JX varchar,
    GG varchar,
    UNIT varchar,
    REMARK varchar,
    PRE0 varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    PRE4 varchar,
    PRE5 varchar,
    PRE6 varchar,
    PRE7 varchar,
    PRE8 varchar,
    PRE9 varchar,
    PRE10 varchar,
    PRE11 varchar,
    PRE12 varchar,
    PRE13 varchar,
    PRE14 varchar,
    PRE15 varchar,
    XMBM varchar
);

DROP TABLE IF EXISTS YB_ZL_INFO CASCADE;
CREATE TABLE YB_ZL_INFO (
    XMBM varchar,
    MEDICARETYPE integer,
    DW varchar,
    FLAG varchar,
    GG varchar,
    PRE0 varchar,
    PRE1 varchar,
    PRE2 varchar,
    PRE3 varchar,
    PRE4 varchar,
    PRE5 varchar,
    PRE6 varchar,
    PRE7 varchar,
    PRE8 varchar,
    PRE9 varchar,
    PRICE numeric,
    PYZJM varchar,
    REMARK varchar,
    SFLB varchar,
    SFXMDJ varchar,
    WBZJM varchar,
    XMMC varchar
);

DROP TABLE IF EXISTS YB_ZYSJGS CASCADE;
CREATE TABLE YB_ZYSJGS (
    XMDM varchar,
    SXH varchar,
    XMMC varchar,
    JYJGDM varchar,
    JYJGJB varchar,
    OPERATOR varchar,
    OPERATETIME timestamp
);

-- Tables that only the DAOs' SQL names (no DataSet or entity class in EntityDataHis): the columns that their
-- INSERT, UPDATE and qualified references use, typed as the same column name elsewhere (else by name).

DROP TABLE IF EXISTS CLINICEMR CASCADE;
CREATE TABLE CLINICEMR (
    EMRID varchar,
    REGISTERID varchar,
    DIAGNOSEID varchar,
    EMRFILEPATH varchar,
    CREATEDOCTORID varchar,
    CREATETIME timestamp,
    EMRSTATE integer,
    PADNAME varchar,
    COORDINATORID varchar
);

DROP TABLE IF EXISTS CP_DOCTORCORRESPONDENCE CASCADE;
CREATE TABLE CP_DOCTORCORRESPONDENCE (
    CLINICALPATHID varchar,
    CORRESPONDENCEID varchar,
    DICID varchar,
    DOSE varchar,
    EXECCOFFICEID varchar,
    EXPENTION varchar,
    FREQID varchar,
    MEDORDGROUP varchar,
    MEDORDID varchar,
    MEDORDTYPE varchar,
    OFFICENAME varchar,
    PATHFORMDOCTORID varchar,
    PATHSCHEDULEID integer,
    REMARK varchar,
    UNIT varchar,
    UNITPRICE numeric,
    USAGEID varchar
);

DROP TABLE IF EXISTS CP_PATIENTSDISCHARGE CASCADE;
CREATE TABLE CP_PATIENTSDISCHARGE (
    CONTENT varchar,
    CONTENTTYPE varchar,
    ISCOMPLETE integer,
    OPERATIME timestamp,
    OPERATIONUSER varchar,
    PATIENTSCLINICALID varchar,
    PDNUMBER integer
);

DROP TABLE IF EXISTS CP_PATIENTSVARIATION CASCADE;
CREATE TABLE CP_PATIENTSVARIATION (
    VARIATIONREASON varchar,
    PATIENTSCLINICALID varchar,
    CONDITIONTYPE varchar,
    OPERATIME timestamp,
    OPERATIONUSER varchar,
    PATIENTSVARIATIONID varchar,
    VARIAITONSTATUS integer
);

DROP TABLE IF EXISTS C_AUTOMEDORD_MASTER CASCADE;
CREATE TABLE C_AUTOMEDORD_MASTER (
    ITEMNO varchar,
    MEDORDTYPE varchar,
    MEDORD varchar,
    FREQID varchar,
    USAGEID varchar,
    CHILDREN varchar,
    AUTOMEDORDID varchar,
    OPERATORID varchar,
    OWER varchar
);

DROP TABLE IF EXISTS C_INFUSION_CANCEL CASCADE;
CREATE TABLE C_INFUSION_CANCEL (
    LONGTEMPTYPE varchar,
    PARENTNO integer,
    CHILDNO integer,
    EXECTIMES integer,
    INHOSID varchar,
    CANCEIREASON varchar,
    CURRENTINHOSMARK integer,
    OPERATETIME timestamp,
    EXECDATE timestamp
);

DROP TABLE IF EXISTS C_MEDORDTYPE CASCADE;
CREATE TABLE C_MEDORDTYPE (
    TYPEID varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    MEDORDTYPE varchar
);

DROP TABLE IF EXISTS C_MEDUSAGE CASCADE;
CREATE TABLE C_MEDUSAGE (
    MEDUSAGE varchar,
    USAGEID varchar,
    TYPE varchar,
    CUSTOMNO varchar,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    HERBSSELF integer,
    STOPFLAG integer
);

DROP TABLE IF EXISTS C_OUTHOSLTMEDORDEXEC CASCADE;
CREATE TABLE C_OUTHOSLTMEDORDEXEC (
    EXECDATE timestamp,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    ITEMNO varchar,
    DIAGNOSEID varchar,
    ITEMID varchar,
    PARENTNO integer,
    CHILDNO integer,
    AMOUNT numeric,
    MONEY numeric
);

DROP TABLE IF EXISTS C_OUTHOSTEMPMEDORDEXEC CASCADE;
CREATE TABLE C_OUTHOSTEMPMEDORDEXEC (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    PARENTNO integer,
    CHILDNO integer,
    DIAGNOSEID varchar,
    CLINICALPATHNAME varchar,
    DATEOFADMISSION numeric,
    CLINICALPATHID varchar,
    ISENABLE integer,
    OFFICEID varchar,
    MEDORDAMOUNT numeric,
    EXECOFFICEID varchar,
    EXECDATE timestamp,
    BILLOFOFFICEID varchar,
    ISCHARGE integer,
    TAKEOPERATORID varchar,
    TAKEOPERATTIME timestamp,
    ITEMID varchar,
    MONEY numeric
);

DROP TABLE IF EXISTS DBA_TABLES CASCADE;
CREATE TABLE DBA_TABLES (
    TABLE_NAME varchar
);

DROP TABLE IF EXISTS DBA_TAB_COLUMNS CASCADE;
CREATE TABLE DBA_TAB_COLUMNS (
    DATA_TYPE varchar,
    COLUMN_NAME varchar,
    DATA_LENGTH varchar,
    TABLE_NAME varchar
);

DROP TABLE IF EXISTS D_CLINICDOCTORINCOMESTATIC CASCADE;
CREATE TABLE D_CLINICDOCTORINCOMESTATIC (
    DOCTORNAME varchar,
    DOCTOROFFICE varchar,
    EXECOFFICE varchar,
    REPORTITEM varchar,
    SELFMONEY numeric,
    BILLFEE numeric,
    WORKCOUNT numeric,
    OPERATEDATE timestamp,
    MONEY numeric,
    SUMMARY varchar,
    SICKTYPE varchar
);

DROP TABLE IF EXISTS D_CLINICINCOMESTATIC CASCADE;
CREATE TABLE D_CLINICINCOMESTATIC (
    REGISTEROFFICE varchar,
    EXECOFFICE varchar,
    REPORTITEM varchar,
    MONEY numeric,
    BILLFEE numeric,
    OPERATEDATE timestamp,
    SELFMONEY numeric,
    SUMMARY varchar,
    SICKTYPE varchar
);

DROP TABLE IF EXISTS D_KEY_MAXVALUE CASCADE;
CREATE TABLE D_KEY_MAXVALUE (
    MAXNUMBER integer,
    OPERATIONMARK integer,
    DATATABLENAME varchar
);

DROP TABLE IF EXISTS D_MAX_ORDER CASCADE;
CREATE TABLE D_MAX_ORDER (
    MAXVALUE integer,
    OPERATIONMARK varchar
);

DROP TABLE IF EXISTS D_PATIENT_INFO_HANG CASCADE;
CREATE TABLE D_PATIENT_INFO_HANG (
    HANGID varchar,
    CODENO varchar,
    DIAGNOSEID varchar,
    IDENTITYNAME varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    PATIENTNAME varchar,
    SEX varchar,
    MOBILE varchar,
    SICKTYPE varchar,
    CARDID varchar,
    MEDICARESAFETYID varchar,
    MARK varchar,
    MEDICARETYPE varchar,
    WORKUNIT varchar,
    NATION varchar,
    ACCESSIONTIME timestamp,
    HANGTIME timestamp,
    BIRTHDAY timestamp,
    AGE numeric,
    IDENTITYCARD varchar,
    ADDRESS varchar,
    CASENUMBER varchar,
    TELEPHONE varchar
);

DROP TABLE IF EXISTS D_SUMMARY_INFO CASCADE;
CREATE TABLE D_SUMMARY_INFO (
    MEDORDID varchar,
    CHARGEITEM varchar,
    ITEMID varchar,
    SUMMARY varchar,
    INHOSINVOICEID varchar,
    ROLLTYPE integer,
    MEDICAREPRICEFIXING numeric,
    LEECHDOMDETAILNO varchar,
    A varchar,
    UNIT varchar,
    LEECHDOMNO varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    REPORTITEM varchar,
    LISITEM varchar,
    UNITPRICE numeric,
    ESPECIALCHECK varchar,
    M numeric,
    SUBJECTID varchar,
    STOPFLAG integer,
    FIXEDPRICE integer,
    TYPE integer,
    CHECKITEM varchar,
    EXPLAIN1 varchar,
    EXPLAIN2 varchar,
    EXPLAIN3 varchar,
    CLINICINVOICEID varchar,
    T varchar,
    ITEMIDIDMED varchar,
    ITEMNAMEHIS varchar,
    WJBM varchar,
    CREATEDATE timestamp,
    CREATEOPERATOR varchar,
    ACCESSIONMODALITY varchar,
    ETIOLOGYCHECK integer,
    NMEDICARETYPE varchar,
    EDITDATE timestamp,
    EDITOPERATOR varchar,
    ATTITEMID varchar,
    PERCENT varchar
);

DROP TABLE IF EXISTS D_SUMMARY_OFFICE CASCADE;
CREATE TABLE D_SUMMARY_OFFICE (
    ITEMID varchar,
    EXECOFFICEID varchar
);

DROP TABLE IF EXISTS D_UNITE_CHARGE CASCADE;
CREATE TABLE D_UNITE_CHARGE (
    UNITECODE varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    UNITENAME varchar,
    OWNERID varchar,
    AMOUNT numeric,
    STROKENO varchar,
    CODENO varchar,
    USINGSUBSYS varchar,
    UNITETYPE varchar,
    EXECOFFICEID varchar,
    SPEELNO varchar
);

DROP TABLE IF EXISTS EQ_NUMBERCONTROL CASCADE;
CREATE TABLE EQ_NUMBERCONTROL (
    MAXNUMBER integer
);

DROP TABLE IF EXISTS E_BEUSEFORFIRSTPAGEFEE_TMP CASCADE;
CREATE TABLE E_BEUSEFORFIRSTPAGEFEE_TMP (
    INHOSID varchar,
    INHOSDATE timestamp,
    ISVOID varchar,
    FORTYPE varchar,
    床位费 numeric,
    西药费 numeric,
    中成药 numeric,
    中草药 numeric,
    检查费 numeric,
    治疗费 numeric,
    放射费 numeric,
    手术费 numeric,
    化验费 numeric,
    输血费 numeric,
    输氧费 numeric,
    接生费 numeric,
    婴儿费 numeric,
    调温费 numeric,
    陪人费 numeric,
    尸管费 numeric,
    伙食费 numeric,
    理疗费 numeric,
    检验费 numeric,
    护理费 numeric,
    监护费 numeric,
    诊查费 numeric,
    普通材料费 numeric,
    手术材料费 numeric,
    CT费 numeric,
    彩超费 numeric,
    微材费 numeric,
    其他费 numeric,
    其他费1 numeric,
    其他费2 numeric,
    其他费3 numeric
);

DROP TABLE IF EXISTS E_CHECKITEM CASCADE;
CREATE TABLE E_CHECKITEM (
    CHECKITEM varchar,
    CHECKITEMID varchar,
    CHECKITEMNAME varchar,
    CHECKITEMTYPE varchar,
    FILEPATH varchar,
    CHECKITEMMARK integer,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    USEAREA varchar
);

DROP TABLE IF EXISTS E_COSTCONVERTSET CASCADE;
CREATE TABLE E_COSTCONVERTSET (
    OWNTYPE varchar,
    ITEMID varchar,
    TYPE integer
);

DROP TABLE IF EXISTS E_MAXVALUE CASCADE;
CREATE TABLE E_MAXVALUE (
    NUM integer,
    TABLENAME varchar
);

DROP TABLE IF EXISTS E_OFFICEDAYREP_OTHERINFO CASCADE;
CREATE TABLE E_OFFICEDAYREP_OTHERINFO (
    OFFICEID varchar,
    RPTDATETIME timestamp,
    PATIENTHAVENOW varchar,
    PATIENTHAVEORIGINAL varchar,
    PATIENTCRITICAL varchar,
    PATIENTCOMPANION varchar,
    TREATMENTDININGCOUNT integer,
    PATIENTDININGCOUNT integer
);

-- Read with SELECT * for the records' names and their types (EPadTypeDAO.GetEpadListName).
DROP TABLE IF EXISTS E_PADNAMELIST CASCADE;
CREATE TABLE E_PADNAMELIST (
    PADNAME varchar,
    PADTYPE varchar
);

DROP TABLE IF EXISTS E_PADQUALITYCTRL_RECORD CASCADE;
CREATE TABLE E_PADQUALITYCTRL_RECORD (
    CHECKEDBY varchar,
    CHECKEDDATE timestamp,
    CHECKESTATUS integer,
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    VISITTIMES varchar,
    INHOSTIMES integer,
    DIAGNOSEID varchar,
    ENTERHOSOFFICEID varchar,
    INHOSOFFICEID varchar
);

DROP TABLE IF EXISTS E_PADRECORD CASCADE;
CREATE TABLE E_PADRECORD (
    PADRECORDNO varchar,
    PADTYPE varchar,
    ISPIGEONHOLE integer,
    ISLOCK integer
);

DROP TABLE IF EXISTS E_PATHOLOGICALFIRSTPAGE_HEATHY CASCADE;
CREATE TABLE E_PATHOLOGICALFIRSTPAGE_HEATHY (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    INHOSHEALTHYDIAGNOSIS_0 varchar,
    OUTHOSHEALTHYDIAGNOSIS_0 varchar,
    ICIDH_0 varchar,
    INHOSHEALTHYDIAGNOSIS_1 varchar,
    OUTHOSHEALTHYDIAGNOSIS_1 varchar,
    ICIDH_1 varchar,
    INHOSHEALTHYDIAGNOSIS_2 varchar,
    OUTHOSHEALTHYDIAGNOSIS_2 varchar,
    ICIDH_2 varchar,
    INHOSHEALTHYDIAGNOSIS_3 varchar,
    OUTHOSHEALTHYDIAGNOSIS_3 varchar,
    ICIDH_3 varchar,
    INHOSHEALTHYDIAGNOSIS_4 varchar,
    OUTHOSHEALTHYDIAGNOSIS_4 varchar,
    ICIDH_4 varchar,
    DISABILITYCASE_JIBIN integer,
    DISABILITYCASE_XIANTIAN integer,
    DISABILITYCASE_GONGSHANG integer,
    DISABILITYCASE_JTSG integer,
    DISABILITYCASE_CHANSHANG integer,
    DISABILITYCASE_YLSG integer,
    DISABILITYCASE_ZHANSHANG integer,
    DISABILITYCASE_ZHONGDU integer,
    DISABILITYCASE_QITA integer,
    FOCUSCHECK_MRI integer,
    FOCUSCHECK_CT integer,
    FOCUSCHECK_JIDIANTU integer,
    FOCUSCHECK_NAODIANTU integer,
    FOCUSCHECK_GUMIDU integer,
    FOCUSCHECK_XRAY integer,
    FOCUSCHECK_XINDIANTU integer,
    FOCUSCHECK_CHAOSHENGBO integer,
    TRAINING_PT integer,
    TRAINING_OT integer,
    TRAINING_ST integer,
    TRAINING_WENTI integer,
    TRAINING_LILIAO integer,
    TRAINING_SHUILIAO integer,
    TRAINING_XINLI integer,
    TRAINING_SHEKANG integer,
    TRAINING_JIAOYU integer,
    TRAINING_YINDAO integer,
    TRAINING_ZHENJIU integer,
    TRAINING_ANMO integer,
    TRAINING_PINGHENG integer,
    TRAINING_RENZHI integer,
    ORTHOSIS_DATE_0 timestamp,
    ORTHOSIS_NAME_0 varchar,
    ORTHOSIS_EFFECT_0 varchar,
    ORTHOSIS_TECHNICIAN_0 varchar,
    ORTHOSIS_DATE_1 timestamp,
    ORTHOSIS_NAME_1 varchar,
    ORTHOSIS_EFFECT_1 varchar,
    ORTHOSIS_TECHNICIAN_1 varchar,
    ORTHOSIS_DATE_2 timestamp,
    ORTHOSIS_NAME_2 varchar,
    ORTHOSIS_EFFECT_2 varchar,
    ORTHOSIS_TECHNICIAN_2 varchar,
    INHOSOBSTACLES varchar,
    OUTHOSOBSTACLES varchar,
    INHOS_ADL_SCORE varchar,
    OUTHOS_ADL_SCORE varchar,
    SOCIETY_ADVICE varchar,
    CAUSE_ADVICE varchar,
    HEALTHYEFFECT varchar,
    HEALTHYTIME_0 timestamp,
    HEALTHYTIME_1 timestamp,
    HEALTHYTIME_2 timestamp,
    FIRSTPAGEDOCTOR varchar,
    FINISHING varchar,
    REGISTRATION varchar,
    CATALOGING varchar,
    INTOMACHINE varchar,
    FOLLOWUP varchar,
    ARCHIVE varchar
);

DROP TABLE IF EXISTS E_P_ATTACHEDPAGE CASCADE;
CREATE TABLE E_P_ATTACHEDPAGE (
    INHOSID varchar,
    CURRENTINHOSMARK integer
);

DROP TABLE IF EXISTS E_P_COST CASCADE;
CREATE TABLE E_P_COST (
    INHOSID varchar,
    CURRENTINHOSMARK integer
);

DROP TABLE IF EXISTS E_SICKNESSCODE CASCADE;
CREATE TABLE E_SICKNESSCODE (
    SICK varchar,
    SICKCODE varchar
);

DROP TABLE IF EXISTS E_SICKNESSCODEOUT CASCADE;
CREATE TABLE E_SICKNESSCODEOUT (
    SICK varchar,
    SICKCODE varchar
);

-- Read with SELECT *; the report loop reads these columns (ImproveUserDataTableDAO.Get_DataList).
DROP TABLE IF EXISTS E_SICKNESS_STAT CASCADE;
CREATE TABLE E_SICKNESS_STAT (
    ID varchar,
    SICKNESS varchar,
    SICKCODE varchar,
    DIAGNOSEID varchar,
    DIAGNOSEINTROID varchar,
    OFFICETYPE varchar
);

DROP TABLE IF EXISTS E_SOURCE CASCADE;
CREATE TABLE E_SOURCE (
    SOURCE integer,
    GRADEID varchar,
    GRADER varchar,
    GRADETIME timestamp,
    PADNAMEID varchar
);

DROP TABLE IF EXISTS E_SURGERMAMAGERDOCANDOPS CASCADE;
CREATE TABLE E_SURGERMAMAGERDOCANDOPS (
    UCODENO varchar,
    OCODENO varchar
);

DROP TABLE IF EXISTS E_TIMEOUTPAD_APPLY CASCADE;
CREATE TABLE E_TIMEOUTPAD_APPLY (
    APPID varchar,
    APPOPERATORID varchar,
    APPTIME timestamp,
    AUDITOPERATORID varchar,
    AUDITQUESTION varchar,
    AUDITSTATE integer,
    AUDITTIME timestamp,
    FILLTIME timestamp,
    INHOSID varchar,
    INHOSTIMES integer,
    PADNAMEID varchar,
    TIMEOUTREASON varchar,
    TIMEOUTTIMES timestamp,
    OFFICEAUDITOPERATORID varchar,
    OFFICEAUDITTIME timestamp,
    OFFICEAUDITQUESTION varchar,
    ISREADED integer
);

DROP TABLE IF EXISTS H_ARREARAGESETTING CASCADE;
CREATE TABLE H_ARREARAGESETTING (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    SETINGMONEY varchar
);

DROP TABLE IF EXISTS H_BALANCE_DETAIL_RETURN CASCADE;
CREATE TABLE H_BALANCE_DETAIL_RETURN (
    RETURNID numeric,
    INHOSID varchar,
    INVOICEITEMID varchar,
    CURRENTINHOSMARK integer,
    PAYMENTMONEY numeric,
    INFACTMONEY numeric
);

DROP TABLE IF EXISTS H_COSTTOTAL CASCADE;
CREATE TABLE H_COSTTOTAL (
    ACCOUNTPAY numeric,
    ALLPAY numeric,
    CASHPAY numeric,
    INHOSID varchar,
    INHOSTIMES integer,
    MEDICINECODE varchar
);

DROP TABLE IF EXISTS H_DEAL_ADVANCE CASCADE;
CREATE TABLE H_DEAL_ADVANCE (
    MONEY numeric,
    OPERATEDATE timestamp,
    INHOSID varchar,
    CURRENTINHOSMARK numeric,
    OFFICEID varchar,
    PAYMODEID integer,
    OPERATORID varchar,
    ADVANCEID varchar,
    CANCELMARK integer,
    RECEIPTID varchar,
    CHEQUEID varchar,
    BUSINESSBANK varchar
);

DROP TABLE IF EXISTS H_DELINHOS_INFO CASCADE;
CREATE TABLE H_DELINHOS_INFO (
    AGAINUSEMARK integer,
    ID varchar,
    OLDCASEID varchar,
    AGAINCASEID integer,
    OLDAGE varchar,
    OLDENTERHOSDIAGNOSEID varchar,
    OLDINHOSTRACK varchar,
    OLDPOSTCODE varchar,
    OLDTELEPHONE varchar,
    NEWADDRESS varchar,
    NEWLINKMAN varchar,
    NEWAGE varchar,
    OLDINHOSPURPOSEID varchar,
    NEWFEETYPEID varchar,
    NEWINHOSPURPOSEID varchar,
    OLDRELATION varchar,
    OLDLINKMODE varchar,
    NEWENTERMODE varchar,
    OPERATEDATE timestamp,
    OPERATETYPE integer,
    NEWPOSTCODE varchar,
    OLDADDRESS varchar,
    OLDENTERMODE varchar,
    NEWENTERHOSDIAGNOSEID varchar,
    OLDLINKMAN varchar,
    OLDAGEUNIT varchar,
    NEWAGEUNIT varchar,
    NEWRELATION varchar,
    NEWLINKMODE varchar,
    NEWCASEID varchar,
    OLDFEETYPEID varchar,
    NEWTELEPHONE varchar,
    NEWINHOSTRACK varchar,
    OPERATORID varchar,
    OLDPATIENTNAME varchar,
    NEWPATIENTNAME varchar,
    INHOSID varchar,
    CURRENTINHOSMARK integer
);

DROP TABLE IF EXISTS H_DOCTORINCOMESTATIC CASCADE;
CREATE TABLE H_DOCTORINCOMESTATIC (
    DOCTORNAME varchar,
    DOCTOROFFICE varchar,
    EXECOFFICE varchar,
    REPORTITEM varchar,
    MONEY numeric,
    WORKCOUNT numeric,
    INHOSSTATE integer,
    OPERATEDATE timestamp,
    ACCOUNTSTYPE varchar,
    SICKTYPE varchar
);

DROP TABLE IF EXISTS H_INHOSINCOMESTATIC CASCADE;
CREATE TABLE H_INHOSINCOMESTATIC (
    INHOSSTATE integer,
    OPERATEDATE timestamp,
    EXECOFFICE varchar,
    REPORTITEM varchar,
    MONEY numeric,
    INHOSOFFICE varchar,
    ACCOUNTSTYPE varchar,
    SICKTYPE varchar
);

DROP TABLE IF EXISTS H_INHOSPERSONPAYREPORTDETIALS CASCADE;
CREATE TABLE H_INHOSPERSONPAYREPORTDETIALS (
    CHARGEID varchar,
    OPERATORID varchar,
    CHARGEMONEY numeric,
    CHARGENAME varchar,
    CHARGETYPE varchar
);

DROP TABLE IF EXISTS H_INHOS_MAXID CASCADE;
CREATE TABLE H_INHOS_MAXID (
    MAXID integer,
    BUSINESSMARK varchar,
    MARK varchar
);

DROP TABLE IF EXISTS H_INHOS_PURPOSE CASCADE;
CREATE TABLE H_INHOS_PURPOSE (
    INHOSPURPOSEID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    INHOSPURPOSE varchar
);

DROP TABLE IF EXISTS H_LEAVEHOS_SELFBALANCE CASCADE;
CREATE TABLE H_LEAVEHOS_SELFBALANCE (
    ACCOUTPAY numeric,
    CURRENTINHOSMARK integer,
    INHOSDATE timestamp,
    INHOSID varchar,
    LEAVEHOSDATE timestamp,
    MARK varchar,
    PATINENTNAME varchar,
    SECONDDURG numeric,
    SELFDURG numeric,
    SUPERSCALEFEE numeric
);

DROP TABLE IF EXISTS H_PATIENTBUSINESSID CASCADE;
CREATE TABLE H_PATIENTBUSINESSID (
    MAXDETAILACCOUNT integer,
    MAXBILLID integer,
    INHOSID varchar
);

DROP TABLE IF EXISTS IF_SUFFEROCCUPATION CASCADE;
CREATE TABLE IF_SUFFEROCCUPATION (
    OCCUPATIONID integer,
    REPORTID varchar
);

DROP TABLE IF EXISTS ITEM_TYPE_PARALLELISM CASCADE;
CREATE TABLE ITEM_TYPE_PARALLELISM (
    REGISTERTYPEID integer,
    ITEMID varchar
);

DROP TABLE IF EXISTS I_BALANCE_LIQUIDATIONAPPLY CASCADE;
CREATE TABLE I_BALANCE_LIQUIDATIONAPPLY (
    ICODE varchar,
    YAB003 varchar,
    YKE151 timestamp,
    YKB037 varchar,
    YKA316 varchar,
    YKA055 numeric,
    YKA065 numeric,
    YKA107 numeric,
    STATUS varchar,
    YKB053 varchar,
    ITEM1 varchar,
    ITEM2 varchar,
    ITEM3 varchar,
    ITEM4 varchar,
    STARTDATE timestamp,
    ITEM5 varchar,
    ITEM6 varchar,
    ITEM7 varchar,
    ITEM8 varchar
);

DROP TABLE IF EXISTS I_BALANCE_OTHERMONEYINFO CASCADE;
CREATE TABLE I_BALANCE_OTHERMONEYINFO (
    DIAGNOSEID varchar,
    ITEMNAME varchar,
    ITEMVALUE numeric,
    MEDTYPE integer,
    INVOICEID varchar
);

DROP TABLE IF EXISTS I_DETAIL_RELATIONSINHOS CASCADE;
CREATE TABLE I_DETAIL_RELATIONSINHOS (
    OPTYPE integer,
    REDETAIL_ID varchar,
    DETAILACCOUNTID varchar,
    LEECHDOMNO varchar,
    OPERATORDATE timestamp,
    INHOSID varchar,
    INHOSTIMES integer,
    MRMO_0 varchar,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS I_TEMP CASCADE;
CREATE TABLE I_TEMP (
    INHOSID varchar
);

DROP TABLE IF EXISTS I_UPLOADFAILURERECORDS CASCADE;
CREATE TABLE I_UPLOADFAILURERECORDS (
    DETAILID varchar,
    OPERATEDATE timestamp
);

-- Read only with SELECT *, and no caller reads a column of it by name.
DROP TABLE IF EXISTS JK_YPML CASCADE;
CREATE TABLE JK_YPML ();

DROP TABLE IF EXISTS MM_GOODSSORT CASCADE;
CREATE TABLE MM_GOODSSORT (
    GSNAME varchar,
    GSID varchar,
    SPEELNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    ISDISABLE integer,
    DISABLETIME timestamp
);

DROP TABLE IF EXISTS MM_GOODSSTATE CASCADE;
CREATE TABLE MM_GOODSSTATE (
    GOODSSTATEID varchar,
    LEECHDOMNO varchar,
    BARCODE varchar,
    STATE varchar,
    OPERATORID varchar,
    OPERATETIME timestamp
);

DROP TABLE IF EXISTS MTL_NUMBERCONTROL CASCADE;
CREATE TABLE MTL_NUMBERCONTROL (
    MAXNUMBER integer
);

DROP TABLE IF EXISTS M_TEND_ASSISTANT CASCADE;
CREATE TABLE M_TEND_ASSISTANT (
    ID varchar,
    SPELLNO varchar,
    NAME varchar,
    CONTENT varchar,
    OPERATORID varchar,
    OPERATORDATE timestamp
);

-- Read only with SELECT *, and no caller reads a column of it by name.
DROP TABLE IF EXISTS N04_CHARGE_KIND_BASE CASCADE;
CREATE TABLE N04_CHARGE_KIND_BASE ();

DROP TABLE IF EXISTS O_CHARGRREGISTER CASCADE;
CREATE TABLE O_CHARGRREGISTER (
    OPERATIONNO varchar,
    INHOSID varchar,
    TYPEORDER integer,
    CURRENTINHOSMARK integer,
    CHARGEORDER integer,
    ITEMID varchar,
    AMOUNT integer,
    MONEY numeric,
    OPERATORID varchar,
    OPERATEDTIME timestamp,
    TYPE varchar,
    "check" integer,
    DISCOUNT numeric,
    PRICE numeric,
    SPACE varchar,
    OPENDOCTOR varchar,
    EXECOFFICE varchar,
    RUNIT varchar,
    EXECOFFICEID varchar,
    DIGANOSEID varchar,
    BILLOFOFFICEID varchar,
    UNITPRICE numeric
);

DROP TABLE IF EXISTS O_DISINFECTTYPE CASCADE;
CREATE TABLE O_DISINFECTTYPE (
    STROKENO varchar,
    CUSTOMNO varchar,
    DISINFECTTYPE varchar,
    CODENO varchar,
    SPELLNO varchar,
    DISINFECTTYPENO varchar
);

DROP TABLE IF EXISTS O_GLASSESCODEX CASCADE;
CREATE TABLE O_GLASSESCODEX (
    BARCODE varchar,
    BRAND varchar,
    BREED varchar,
    BUYPRICE numeric,
    ID varchar,
    MARK varchar,
    NAME varchar,
    RETAILPRICE numeric,
    SPECS varchar,
    TYPENO varchar,
    UNIT varchar,
    WHOLESALEPRICE numeric,
    SPELLNO varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS O_OPERATIONRECODE CASCADE;
CREATE TABLE O_OPERATIONRECODE (
    INHOSID varchar,
    CLINICID varchar,
    PATIENTNAME varchar,
    SEX varchar,
    AGE integer,
    BEFORESDATE timestamp,
    DIAGNOSEBEFORE varchar,
    DIAGNOSEAFTER varchar,
    OPERATIONNAME varchar,
    HOCUSMAN varchar,
    HOCUSTYPE varchar,
    OPERATIONSTEP varchar,
    AFTERSINSTANCE varchar,
    OPERATIONOFFICE varchar,
    ID integer,
    OPERATOR varchar,
    ASSISTANT varchar
);

DROP TABLE IF EXISTS PER_BONUSGATHER_MASTER CASCADE;
CREATE TABLE PER_BONUSGATHER_MASTER (
    FORMSNAME varchar,
    BONUSMONTH varchar,
    BONUSOBJECTCODE varchar,
    BONUSID varchar,
    ACCOUNTTYPE integer,
    DEPTCODE varchar,
    FORMSHEAD varchar,
    BONUSTIME1 varchar,
    BONUSTIME2 varchar,
    AUDITINGUSER varchar,
    AUDITINGTIME timestamp
);

DROP TABLE IF EXISTS PER_BONUS_ALLOT CASCADE;
CREATE TABLE PER_BONUS_ALLOT (
    BONUSID varchar,
    ACCOUNTTYPE integer,
    FORMSNAME varchar,
    BONUSMONTH varchar,
    BONUSOBJECTCODE varchar,
    BONUSOBJECTNAME varchar,
    FORMSHEAD varchar,
    ITEMSUM numeric,
    ITEMBONUS numeric,
    BONUSTIME1 varchar,
    BONUSTIME2 varchar,
    BONUSSUM numeric,
    AUDITINGTIME timestamp,
    AUDITINGUSER varchar
);

DROP TABLE IF EXISTS PER_CHECK_DATE CASCADE;
CREATE TABLE PER_CHECK_DATE (
    CHECKSTATE integer,
    BGMONTH varchar,
    FORMSID integer,
    ENDDATE timestamp,
    CHECKTYPE varchar,
    STARTDATE timestamp,
    STARTTIME timestamp,
    ENDTIME timestamp
);

DROP TABLE IF EXISTS PER_RECKONACCOUNTS CASCADE;
CREATE TABLE PER_RECKONACCOUNTS (
    BGMONTH varchar,
    BONUSOBJECTCODE varchar,
    FORMSID integer,
    SETTLEDATE timestamp,
    OPERATEDATE timestamp
);

DROP TABLE IF EXISTS PRS_DESINFECTIONMODE CASCADE;
CREATE TABLE PRS_DESINFECTIONMODE (
    MODEID integer,
    MODE varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS PRS_MAXID CASCADE;
CREATE TABLE PRS_MAXID (
    SERIALNO integer,
    OPERATIONMARK varchar,
    MARK varchar
);

DROP TABLE IF EXISTS PRS_PACKAGEDICTIONARY_RECORD CASCADE;
CREATE TABLE PRS_PACKAGEDICTIONARY_RECORD (
    PACKAGEID integer,
    PACKAGENAME varchar,
    PROVIDEPRICE numeric,
    SPECS varchar,
    UNIT varchar,
    SPELLNO varchar,
    CODENO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    DESMODE varchar,
    COMMENTARY varchar,
    DESINFECTIONPRICE numeric,
    STOPFLAG integer,
    VALIDITYDATE timestamp,
    STOPOPERATORID varchar,
    STOPDATE timestamp
);

DROP TABLE IF EXISTS PRS_PACKAGEREQUEST CASCADE;
CREATE TABLE PRS_PACKAGEREQUEST (
    DESINFECTIONPRICE numeric,
    MONEY numeric,
    PACKAGEID integer,
    PROVIDEPRICE numeric,
    REQUESTDETAILID integer,
    REQUESTID varchar,
    REQUISITIONAMOUNT integer,
    REQUISITIONDATE timestamp,
    REQUISITIONDEPARTID varchar,
    REQUISITIONPERSONID varchar,
    STATE integer,
    STOREROOMID varchar,
    REQUESTTYPE integer,
    BATCHSERIAL varchar,
    AUDITINGPERSONID varchar,
    AUDITINGTIME varchar
);

DROP TABLE IF EXISTS PRS_PROVIDESERVICE_NUMCONTROL CASCADE;
CREATE TABLE PRS_PROVIDESERVICE_NUMCONTROL (
    OPERATIONMARK varchar,
    SERIALNO integer,
    MARK varchar
);

DROP TABLE IF EXISTS P_MAXID CASCADE;
CREATE TABLE P_MAXID (
    MAXID integer,
    BUSINESSMARK varchar,
    MARK varchar
);
-- The outpatient dispensing counter, which PharmacyMaxID.getMaxDiagID steps and never creates.
INSERT INTO P_MAXID (MAXID, BUSINESSMARK) VALUES (0, 'DiagID');

DROP TABLE IF EXISTS RIS_COMMONREPORT CASCADE;
CREATE TABLE RIS_COMMONREPORT (
    REPORTTIME timestamp,
    DIAGNOSEID varchar
);

DROP TABLE IF EXISTS R_DOCTORGETMONEYBASE CASCADE;
CREATE TABLE R_DOCTORGETMONEYBASE (
    OFFICEID varchar,
    ROLE varchar,
    GETMONEY numeric
);

DROP TABLE IF EXISTS R_FIELDDESCRIPTIONTABLE CASCADE;
CREATE TABLE R_FIELDDESCRIPTIONTABLE (
    ISTWODIMENSIONAL integer,
    DEFAULTVALUE varchar,
    ISSELECTED integer,
    REPORTID varchar,
    FIELDID varchar,
    FIELDNAME varchar,
    FIELDCHINESENAME varchar,
    DATATYPE integer,
    LENGTH integer,
    PRECISION integer,
    DATASOURCEREFERENCE integer,
    FIELDNAMEDISPLAYINDEX integer,
    FORMULA varchar,
    OPTIONVALUES varchar
);

DROP TABLE IF EXISTS R_INPATIENTDYNAMICDAILYREPORT CASCADE;
CREATE TABLE R_INPATIENTDYNAMICDAILYREPORT (
    IMPROPRIATESICKBEDCOUNT numeric,
    INHOSCOUNT numeric,
    TODAYREMAINCOUNT varchar,
    BEGINDATEORGPATIENTTOTAL numeric,
    TRANSFERFROMOFFICECOUNT numeric,
    TRANSFERTOOFFICECOUNT numeric,
    EMERGENCYCOUNT integer
);

DROP TABLE IF EXISTS R_MEDTECHNIQUEMAINTENANCE CASCADE;
CREATE TABLE R_MEDTECHNIQUEMAINTENANCE (
    ITEMNO varchar,
    COMPUTETYPE varchar,
    ITEMNAME varchar,
    COMPUTEFORMULA varchar,
    ITEMNAMEALIAS varchar,
    OFFICEID varchar,
    ITEMID varchar,
    REGISTERDATETIME timestamp
);

DROP TABLE IF EXISTS R_MEDTECHNIQUEOFFICEWORKLOADREPORT CASCADE;
CREATE TABLE R_MEDTECHNIQUEOFFICEWORKLOADREPORT (
    OFFICEID varchar,
    ITEMNAME varchar,
    ITEMVALUE numeric,
    REGISTERDATETIME timestamp,
    ITEMNO varchar
);

DROP TABLE IF EXISTS R_OUTPATIENTWORKCASEREPORT CASCADE;
CREATE TABLE R_OUTPATIENTWORKCASEREPORT (
    OFFICEID varchar,
    REGISTERDATETIME timestamp,
    DOCTORID varchar,
    ZHUANJIA integer,
    PUTONG integer,
    JIZHEN integer,
    LIUGUAN integer,
    QIANGJIU integer,
    SIWANG integer,
    SHUYE integer,
    JIZHENSIWANG integer,
    JIANKANGCHATI integer,
    XIADIDUAN integer,
    ZHUANJIASHOURU numeric,
    PUTONGSHOURU numeric,
    JIZHENSHOURU numeric,
    OPERATOR varchar
);

DROP TABLE IF EXISTS R_REPORTIDANDFIELDIDMAXNO CASCADE;
CREATE TABLE R_REPORTIDANDFIELDIDMAXNO (
    CURRENTVALUE integer,
    OPERATIONID varchar,
    PREFIXMARKER varchar
);

DROP TABLE IF EXISTS S_CHINA_SICKNESSCODE CASCADE;
CREATE TABLE S_CHINA_SICKNESSCODE (
    CODENO varchar
);

DROP TABLE IF EXISTS S_INSURER CASCADE;
CREATE TABLE S_INSURER (
    INSURERID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    INSURER varchar
);

DROP TABLE IF EXISTS S_MEDORD_DETAIL CASCADE;
CREATE TABLE S_MEDORD_DETAIL (
    AMOUNT numeric,
    ITEMID varchar,
    MEDORDID varchar
);

DROP TABLE IF EXISTS S_SICKNESS CASCADE;
CREATE TABLE S_SICKNESS (
    HASCHILD integer,
    SICKNESSID varchar
);

DROP TABLE IF EXISTS T_ADJUST_PRICE CASCADE;
CREATE TABLE T_ADJUST_PRICE (
    ADJUSTNO varchar,
    ADJUSTDATE timestamp,
    AUDITMARK integer,
    AUDITTIME timestamp,
    COMMENTARY varchar,
    FILENO varchar,
    FILEDATE timestamp,
    INFORMDATE timestamp,
    DEPARTMENTID varchar,
    ADJUSTPERSONID varchar,
    STORAGEMANAGER varchar,
    ADJUSTTIME timestamp,
    AUDITPERSONID varchar
);

DROP TABLE IF EXISTS T_BESPEAK_MODE CASCADE;
CREATE TABLE T_BESPEAK_MODE (
    BESPEAKMONEY numeric,
    BESPEAKMODE varchar,
    BESPEAKMODEID numeric,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_BESPEAK_REGISTER CASCADE;
CREATE TABLE T_BESPEAK_REGISTER (
    BESPEAKID varchar,
    DIAGNOSEID varchar,
    BESPEAKOFFICEID varchar,
    BESPEAKDOCTORID varchar,
    BESPEAKMODE varchar,
    OPERATEDATE timestamp,
    USEMARK integer,
    BESPEAKDATE timestamp,
    BESPEAKMONEY numeric,
    CANCELMARK integer,
    INVOICEID varchar,
    OVERTYPETIMES numeric,
    CASHDEFRAY numeric,
    ACCOUNTDEFRAY numeric,
    DISCOUNTDEFRAY numeric,
    OPERATORID varchar,
    REGISTERCLASS varchar,
    DOCTORID varchar,
    REGISTEROFFICEID varchar
);

DROP TABLE IF EXISTS T_CARD_REISSUE CASCADE;
CREATE TABLE T_CARD_REISSUE (
    NEWCARDID varchar,
    OPERATIONDATE timestamp,
    CAUSE varchar,
    DIAGNOSEID varchar,
    OLDCARDID varchar,
    OPERATOR varchar,
    TRANSACTION_ID varchar,
    ACCOUNT_ID varchar
);

DROP TABLE IF EXISTS T_CODEX CASCADE;
CREATE TABLE T_CODEX (
    LEECHDOMCLASS varchar,
    LEECHDOMNO varchar,
    SUMMARY varchar,
    ITEMID varchar,
    CURRENCYNAME varchar,
    DOSAGETYPE varchar,
    NAME varchar,
    CLASS varchar,
    TOXICITY varchar,
    LEECHDOMALIAS varchar,
    ARCHIVESTIME timestamp,
    STROKENO varchar,
    EXPLAIN varchar,
    STOPTIME timestamp,
    ADVERT varchar,
    CHARACTER varchar,
    BADNESSFEEDBACK varchar,
    LEECHDOMCHEMNAME varchar,
    RECIPROCITY varchar,
    CODENO varchar,
    FITDISEASE varchar,
    LEECHDOMUSE varchar,
    LEECHDOMNAME varchar,
    TABU varchar,
    RECIPEHEADSHIP varchar,
    DRUGTRUTHACTION varchar,
    STORAGE varchar,
    FUNCTIONSORT varchar,
    JE numeric,
    SHARE varchar,
    SPELLNO varchar,
    ALIASNO varchar,
    CUSTOMNO varchar,
    MANAGETYPE varchar,
    WHOLESALEMONEY numeric,
    B varchar,
    SYSDATE timestamp,
    DATENOW varchar,
    ACCEPTUNIT varchar,
    T varchar,
    OUTUNIT varchar,
    PFJMONEY numeric,
    GRJMONEY numeric,
    OUTUNITNAME varchar,
    THAMOUNT varchar,
    THMONEY varchar,
    D varchar,
    SOFFICE varchar,
    STOREROOM varchar,
    DOCTORID varchar,
    REGISTEROFFICE varchar,
    SELFMONEY numeric,
    MEDICAREMONEY numeric,
    ROWNUM varchar,
    MEDORDNAME varchar,
    MEDORDID varchar,
    USAGEID varchar,
    USEDAYS integer,
    SICKNESSNAME3 varchar,
    SICKNESSNAME2 varchar,
    SICKNESSNAME1 varchar,
    ALLMONEY numeric,
    EXECPHARMACY varchar,
    C varchar,
    RETURNAMOUNT integer
);

DROP TABLE IF EXISTS T_CODEXNODESLEVEL CASCADE;
CREATE TABLE T_CODEXNODESLEVEL (
    NODELEVEL varchar,
    NODETYPE varchar,
    TYPELENGTH varchar
);

DROP TABLE IF EXISTS T_DEPT_INVENTORY CASCADE;
CREATE TABLE T_DEPT_INVENTORY (
    ID varchar,
    INVENTORYDATE timestamp,
    INVENTORYDEPTID varchar,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BUYPRICE numeric,
    WHOLESALEPRICE numeric,
    RETAILPRICE numeric,
    EXISTINGSTORAGE numeric,
    FACTSTORAGE numeric,
    PUTPLACE varchar,
    OPERATORID varchar,
    AUDITINGPERSONID varchar,
    MINUSVALUE numeric,
    ADJUSTMARK integer,
    SUMMARK integer
);

DROP TABLE IF EXISTS T_DISCOUNTCARDS CASCADE;
CREATE TABLE T_DISCOUNTCARDS (
    CARDTYPEID varchar,
    DISABLE integer,
    DISCOUNTRATE varchar,
    FEETYPEID varchar,
    ID varchar,
    ITEMID varchar,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    USEOFREGIONAL varchar,
    DISCOUNTTYPE varchar
);

DROP TABLE IF EXISTS T_ESCAPECHARGEMARK CASCADE;
CREATE TABLE T_ESCAPECHARGEMARK (
    INHOSID varchar,
    CURRENTINHOSMARK integer,
    DETAILACCOUNTID varchar,
    OPERATORID varchar,
    OPERATEDATE timestamp,
    HOSORCLINIC varchar
);

DROP TABLE IF EXISTS T_IDENTITYTYPE CASCADE;
CREATE TABLE T_IDENTITYTYPE (
    IDENTITYID varchar,
    IDENTITYNAME varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    CODENO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_INHOSINVOICEITEM CASCADE;
CREATE TABLE T_INHOSINVOICEITEM (
    INVOICEITEM varchar,
    ORDERID varchar,
    INVOICEID varchar
);

DROP TABLE IF EXISTS T_INOUTLEECHDOMGATHER CASCADE;
CREATE TABLE T_INOUTLEECHDOMGATHER (
    LEECHDOMNO varchar,
    OFFICEID varchar,
    ENDTIME timestamp,
    GATHERCLASS varchar
);

DROP TABLE IF EXISTS T_INSTORAGE_MODE CASCADE;
CREATE TABLE T_INSTORAGE_MODE (
    INSTORAGEMODEID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    INSTORAGEMODE varchar
);

DROP TABLE IF EXISTS T_IN_STOREROOM CASCADE;
CREATE TABLE T_IN_STOREROOM (
    INSTORAGENO varchar,
    STOCKUNITID varchar,
    INSTORAGESTATE integer,
    AUDITINGTIME timestamp,
    INSTORAGEMODE varchar,
    STOREROOMID varchar,
    SUMMARK integer,
    CONSIGNMENTNO varchar,
    INVOICENO varchar,
    INVOICEDATE timestamp,
    INVOICEMONEY numeric,
    INSTORAGEDATE timestamp,
    STOCKPERSON varchar,
    ACCOUNTANT varchar,
    PROVEPERSON varchar,
    TABLEMAKERID varchar,
    INSTORAGETIME timestamp,
    AUDITINGPERSONID varchar,
    COMMENTARY varchar,
    PAYMENT numeric,
    LEECHDOMSOURCE varchar,
    HANGINSTORAGENO varchar,
    DUTYPERSON varchar,
    CHECKNO varchar,
    OUTSTORAGENO varchar,
    ACCEPTUNITID varchar
);

DROP TABLE IF EXISTS T_LEECHDOMUNITPRICE_SET CASCADE;
CREATE TABLE T_LEECHDOMUNITPRICE_SET (
    MEDICAREUNITPRICE varchar,
    LEECHDOMNO varchar,
    FEETYPEID varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_BRAND CASCADE;
CREATE TABLE T_LEECHDOM_BRAND (
    LEECHDOMBRANDID varchar,
    CUSTOMNO varchar,
    LEECHDOMBRAND varchar,
    LEECHDOMBRANDNO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CODENO varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_DOSAGE CASCADE;
CREATE TABLE T_LEECHDOM_DOSAGE (
    DOSAGENO varchar,
    LEECHDOMDOSAGE varchar,
    SPELLNO varchar,
    ENHANCERATIO numeric,
    CODENO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    LEECHDOMCLASS varchar,
    LEECHDOMPURPOSE varchar,
    ISSPLIT integer
);

DROP TABLE IF EXISTS T_LEECHDOM_MAXVALUE CASCADE;
CREATE TABLE T_LEECHDOM_MAXVALUE (
    MAXVALUE integer,
    LEECHDOMNO varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_PURPOSE CASCADE;
CREATE TABLE T_LEECHDOM_PURPOSE (
    LEECHDOMPURPOSE varchar,
    STROKENO varchar,
    LEECHDOMPURPOSENO varchar,
    LEECHDOMCLASSNO varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS T_LEECHDOM_UNIT CASCADE;
CREATE TABLE T_LEECHDOM_UNIT (
    STROKENO varchar,
    LEECHDOMUNIT varchar,
    UNITID integer,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar
);

DROP TABLE IF EXISTS T_LISTADJUST_PRICE CASCADE;
CREATE TABLE T_LISTADJUST_PRICE (
    ADJUSTNO varchar,
    SMALLADJUSTNO integer,
    LEECHDOMNO varchar,
    BATCHSERIAL varchar,
    BATCHNO varchar,
    OBUYPRICE numeric,
    OWHOLESALEPRICE numeric,
    ORETAILPRICE numeric,
    NBUYPRICE numeric,
    NWHOLESALEPRICE numeric,
    NRETAILPRICE numeric,
    STORAGE numeric,
    EFFECTDEPARTMENT varchar,
    NEWADDMARK integer
);

DROP TABLE IF EXISTS T_MATCH_GLASS_TYPE CASCADE;
CREATE TABLE T_MATCH_GLASS_TYPE (
    MATCHGLASSTYPEID integer,
    MATCHGLASSTYPENAME varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_MATERIAL_ACCOUNT CASCADE;
CREATE TABLE T_MATERIAL_ACCOUNT (
    ENDDATE timestamp,
    OUTOFFICEID varchar,
    OFFICEID varchar,
    ACCOUNTID varchar,
    YBMONEY varchar,
    TSMONEY varchar,
    VIRTUALMONEY varchar,
    STARTDATE timestamp,
    STATISTICTIME timestamp,
    OPERATORID varchar,
    LASTOFFICETSMONEY varchar,
    LASTVIRTUALMONEY varchar,
    CANUSEOFFICETSMONEY varchar,
    USETSMONEY varchar
);

DROP TABLE IF EXISTS T_MATERIA_COST CASCADE;
CREATE TABLE T_MATERIA_COST (
    SELFRATE numeric,
    MATERIAID varchar,
    REBATEID varchar,
    CHECKID varchar,
    MATERIACOSTID varchar,
    HOSPAYSCALE numeric
);

DROP TABLE IF EXISTS T_MEDICARE_CLASS CASCADE;
CREATE TABLE T_MEDICARE_CLASS (
    OPERATORNAME varchar,
    OPERATORID varchar,
    MEDICARECLASS varchar,
    MEDICAREID varchar,
    CHECKID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_MEDICARE_OPERATIONNO CASCADE;
CREATE TABLE T_MEDICARE_OPERATIONNO (
    CURRENTVALUE integer,
    OPERATIONNO varchar
);
-- The counters MedicareOperationNoDAO raises ("1", "3"); it never adds one, so they stand from the start.
INSERT INTO T_MEDICARE_OPERATIONNO (OPERATIONNO, CURRENTVALUE) VALUES ('1', 0), ('3', 0);

DROP TABLE IF EXISTS T_MEDICARE_RATE CASCADE;
CREATE TABLE T_MEDICARE_RATE (
    REBATEID varchar,
    ID varchar,
    COMMENT varchar,
    SELFRATE numeric,
    STOPMONEY numeric
);

DROP TABLE IF EXISTS T_MEDICINE_TYPE CASCADE;
CREATE TABLE T_MEDICINE_TYPE (
    MATERIAID varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    MATERIATYPE varchar
);

DROP TABLE IF EXISTS T_MEDIPERSON_TYPE CASCADE;
CREATE TABLE T_MEDIPERSON_TYPE (
    PERSONTYPE varchar,
    PERSONTYPEID varchar,
    TYPEID integer,
    CODENO varchar,
    SPELLNO varchar,
    STROKENO varchar,
    CUSTOMNO varchar,
    MEDORDTYPE varchar,
    REBATEID varchar
);

DROP TABLE IF EXISTS T_NATION CASCADE;
CREATE TABLE T_NATION (
    NATIONID varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    NATION varchar
);

DROP TABLE IF EXISTS T_OFFICEATTACH CASCADE;
CREATE TABLE T_OFFICEATTACH (
    OFFICEID varchar,
    OPERATORID varchar,
    USERINFO varchar
);

DROP TABLE IF EXISTS T_OPERATIONNO CASCADE;
CREATE TABLE T_OPERATIONNO (
    MAXVALUE integer,
    OPERATIONMARK varchar
);

DROP TABLE IF EXISTS T_OPERATORMAXNO CASCADE;
CREATE TABLE T_OPERATORMAXNO (
    MAXNO integer,
    OPERATORID varchar,
    REPORTTYPE varchar,
    MARK varchar
);

DROP TABLE IF EXISTS T_OPERATOR_PRIVILEGE CASCADE;
CREATE TABLE T_OPERATOR_PRIVILEGE (
    OPERATORID varchar,
    NODEID varchar,
    PRIVID varchar,
    PARENTNODE varchar,
    ISENDNODE varchar,
    ISTOOLBAR integer,
    BARCAPTION varchar,
    BARORDER integer
);

DROP TABLE IF EXISTS T_OPERDATAPRIV CASCADE;
CREATE TABLE T_OPERDATAPRIV (
    PRIVVALUE varchar,
    PRIVID varchar,
    OPERATORID varchar
);

DROP TABLE IF EXISTS T_OUTSALE_UNIT CASCADE;
CREATE TABLE T_OUTSALE_UNIT (
    OUTSALEUNITID varchar,
    UNITNAME varchar,
    A varchar,
    OFFICEID varchar,
    CODENO varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar,
    PERMITNO varchar,
    PERMITTIMELIMIT varchar,
    BUSNESSPERMIT varchar,
    PATENTTIMELIMIT varchar,
    TAXNO varchar,
    UNITADD varchar,
    UNITPHONE varchar,
    POSTNO varchar,
    BANK varchar,
    ACCOUNTS varchar,
    LINKMAN varchar,
    LINKPHONE varchar,
    ARCHIVESTIME timestamp
);

DROP TABLE IF EXISTS T_PLUS_FEE CASCADE;
CREATE TABLE T_PLUS_FEE (
    REMARK varchar,
    OFFICEID varchar,
    PLUSFEE numeric
);

DROP TABLE IF EXISTS T_PREGNANTFIRSTRECORD CASCADE;
CREATE TABLE T_PREGNANTFIRSTRECORD (
    ABDOMINALROUND integer,
    BLOODPRESSURE varchar,
    BREAST varchar,
    CHILDRE integer,
    DATEHOUR varchar,
    DIAGNOSEID varchar,
    DIAGNOSIS varchar,
    DIRECTION varchar,
    DOCTOR varchar,
    EXPECTCHILDBIRTHDATE timestamp,
    FAMILYHISTORY varchar,
    FETALHEART varchar,
    FIRSTDIAGNOSIS timestamp,
    FIRSTPERIOD varchar,
    FUNDUSHIGH integer,
    GECRESTDIAMETER integer,
    GERATCHETDIAMETER integer,
    GESHAMEDIAMETER integer,
    HEART varchar,
    HEIGHT numeric,
    HEMACHROME varchar,
    HUSBANDBLOOD varchar,
    HUSBANDRH varchar,
    LIMBS varchar,
    LIVER varchar,
    LUNG varchar,
    LYING integer,
    NIPPLE varchar,
    OTHER varchar,
    OUTPATIENTID varchar,
    PERIOD varchar,
    PERIODWEEK varchar,
    PHARMACY varchar,
    PLATELETCOUNT integer,
    PREGNANCYKNOWLEDGE varchar,
    PREGNANTBLOOD varchar,
    PREGNANTPREVIOUSHISTORY varchar,
    PREGNANTREACTION varchar,
    PREGNANTRH varchar,
    PREGNANTTIME integer,
    PREGNANTWEEK varchar,
    PRESENTILLNESSHISTORY varchar,
    PRESSENTATION varchar,
    PREVIOUSHISTORY varchar,
    PRINTTYPE integer,
    QUICKENING varchar,
    SPINAL varchar,
    SPLEEN varchar,
    THEPERIOD timestamp,
    TIMES integer,
    TOUCHPOISON varchar,
    TOUCHRADIATION varchar,
    TRANSVERSEOUTLETDIAMETER integer,
    URINEPROTEIN varchar,
    VIRUSINFECTION varchar,
    WEIGHT double precision
);

DROP TABLE IF EXISTS T_PURPOSE_DOSAGE CASCADE;
CREATE TABLE T_PURPOSE_DOSAGE (
    DOSAGENO varchar,
    LEECHDOMPURPOSENO varchar,
    PURPOSEDOSAGE varchar,
    CLASSPURPOSE varchar
);

DROP TABLE IF EXISTS T_QUERYSOLU CASCADE;
CREATE TABLE T_QUERYSOLU (
    QUERYID varchar,
    QUERYNAME varchar,
    COMMENTARY varchar,
    DETAIL varchar
);

DROP TABLE IF EXISTS T_REBATETYPE CASCADE;
CREATE TABLE T_REBATETYPE (
    BEDFEESTANDARD varchar,
    REBATEID varchar,
    CUSTOMNO varchar,
    CODENO varchar,
    CHARGKINDID varchar,
    REBATENAME varchar,
    B varchar,
    A varchar,
    SPELLNO varchar,
    AUDITING varchar,
    APPLYAREA varchar,
    REBATEAREA varchar,
    SPECIALBALANCESCALE varchar,
    PUBPERSONSCALE varchar,
    MEDPAYLIMITATION varchar,
    BEDFEEASSISTANCE varchar,
    EXCESSASSISTANCE varchar,
    OWN varchar,
    SUPPLEMENTLIMITMONEY varchar,
    SUPPLEMENTSELFSCALE varchar,
    STARTMONEY_CFG varchar,
    PHASEINFO_CFG varchar,
    SUPPLEMENT_CFG varchar,
    YILEECHDOM_CFG varchar,
    BALANCESINGLE_PTH varchar,
    BALANCEACCOUNT_PTH varchar,
    SPECIALACCOUNT_PTH varchar,
    SINGLEACCOUNT_PTH varchar,
    BALANCESERVANT_PTH varchar
);

DROP TABLE IF EXISTS T_RECKONACCOUNTCANCEL CASCADE;
CREATE TABLE T_RECKONACCOUNTCANCEL (
    ENDSETTLEDATE timestamp,
    OPERATEDATE timestamp,
    OPERATORID varchar,
    RECKONACCOUNTTYPE varchar,
    SETTLEOPERATORID varchar
);

DROP TABLE IF EXISTS T_REGISTER_TYPE CASCADE;
CREATE TABLE T_REGISTER_TYPE (
    REGISTERCLASS varchar,
    REGISTERFEE numeric,
    EXAMINEMONEY numeric,
    MEDICALRECORDFEE varchar,
    REGISTERTYPEID integer,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_REG_MAXVALUE CASCADE;
CREATE TABLE T_REG_MAXVALUE (
    MAXVALUE integer,
    OPERATIONMARK varchar
);

DROP TABLE IF EXISTS T_ROLEDATAPRIV CASCADE;
CREATE TABLE T_ROLEDATAPRIV (
    ROLEID varchar,
    PRIVID varchar,
    PRIVVALUE varchar
);

DROP TABLE IF EXISTS T_ROLE_OPERATOR CASCADE;
CREATE TABLE T_ROLE_OPERATOR (
    OPERATORID varchar
);

DROP TABLE IF EXISTS T_SERIALNO CASCADE;
CREATE TABLE T_SERIALNO (
    MAXVALUE integer,
    OPERATIONMARK varchar
);

DROP TABLE IF EXISTS T_START_MONEY_SETTING CASCADE;
CREATE TABLE T_START_MONEY_SETTING (
    ID varchar,
    REBATEID varchar,
    STARTMONEYTYPE integer,
    STARTMONEY numeric,
    INHOSTIMES integer,
    STARTISSTOP varchar,
    STARTISSTOPDATE timestamp
);

DROP TABLE IF EXISTS T_STOCK_UNIT CASCADE;
CREATE TABLE T_STOCK_UNIT (
    STOCKUNITID varchar,
    UNITNAME varchar,
    SPEELNO varchar,
    CUSTOMNO varchar,
    BANK varchar,
    ACCOUNTS varchar,
    TUIHUO varchar,
    TUIHAI varchar,
    OFFICEID varchar,
    CODENO varchar,
    STROKENO varchar,
    PERMITNO varchar,
    PERMITTIMELIMIT varchar,
    BUSNESSPERMIT varchar,
    PATENTTIMELIMIT varchar,
    TAXNO varchar,
    UNITADD varchar,
    UNITPHONE varchar,
    POSTNO varchar,
    LINKMAN varchar,
    LINKPHONE varchar,
    ARCHIVESTIME timestamp,
    DELETEFLAG varchar
);

DROP TABLE IF EXISTS T_SYSTEM_CONFIG CASCADE;
CREATE TABLE T_SYSTEM_CONFIG (
    DEFAULTVALUE varchar,
    SETCONTENT varchar,
    SETTYPE varchar,
    CONFIGURENO varchar,
    DETAIL varchar,
    OPTIONALPARA varchar
);
-- The settings that the rules read by name (SystemInfo.SystemConfigs loads them once per server), at the values
-- under which the admission, advance, charge, balance and medical-order flows run: numbers made by the system, no all-in-one card.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('1','住院','住院号产生方式','0'),
    ('2','公共','是否使用一卡通','0'),
    ('3','住院','出院发票领用方式','0'),
    ('4','医生','是否启用新自动附属医嘱','0'),
    ('5','住院','母亲和新生儿发票是否分开打印','0'),
    ('6','住院','出院发票实际金额是否四舍五入','0'),
    ('7','住院','是否启用药房发药记账配置','0'),
    ('8','住院','住院是否启用LIS接口','0'),
    ('9','住院','住院医材减库存方式','0'),
    ('10','住院','是否启用院内医保','1'),
    ('11','住院','有未发药品是否允许办理结帐','0');
-- Outpatient charging (DetailAccountRules) without invoice lines, doctor station, dispensing windows, LIS or stock
-- taken at charging; drug prices kept to two decimals (CodexChildRules).
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('101','门诊','门诊发票一票几费','0'),
    ('102','门诊','门诊收费时分币处理方式','0'),
    ('103','门诊','是否启用门诊医生工作站系统','0'),
    ('104','门诊','何时减库存','0'),
    ('105','门诊','门诊医材减库存方式','0'),
    ('106','门诊','是否启用配药窗口','0'),
    ('107','门诊','门诊是否启用LIS接口','0'),
    ('108','门诊','门诊发票是否打印收费项目明细','0'),
    ('109','门诊','门诊发票是否打印药品明细','0'),
    ('110','药库系统','药品价格保留几位小数','2');
-- Registration runs without triage, refunds no booking fee on cancelling and uses no outpatient account closing.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('R1','挂号','是否启用分诊管理','0'),
    ('R2','挂号','挂号退号是否退预约费','0'),
    ('R3','门诊','门诊是否使用结帐功能','0');
-- The drug storeroom keeps its stock by price and supplier, not by batch number.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('S1','药库','药库是否启用批号管理','0');
-- Reports and system initialisation run their in-process twins (ZYCBZDRules, FinancingReportRules, CLEARDBFRules ...).
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('C1','公共','统计报表调用模式','1');
-- Daily closings cut off at the end of the day; the outpatient takings are the charges' alone, without the registrations';
-- a refunded deposit keeps its receipt and finds its invoice state from the closing periods.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('C2','住院','住院结帐时间','23:59:59'),
    ('C3','门诊','门诊结帐时间','23:59:59'),
    ('C4','门诊','门诊交款报表是否统计挂号费用','1'),
    ('C5','住院','退预交款是否打印票据','0'),
    ('C6','住院','住院是否使用结帐功能','0');
-- No medicare interface, LIS or CA signatures; LIS barcodes, were they made, of 12 digits, one per item and office.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('12','住院','住院是否使用医保接口','0'),
    ('111','门诊','门诊是否使用医保接口','0'),
    ('L1','公共','LIS条码生成位数','12'),
    ('L2','公共','LIS条码条码生成方式','0'),
    ('E1','公共','是否启用电子签名','0'),
    ('E2','公共','电子病历签名方式','普通签名');
-- Inpatient orders and dispensing: no request-form check, operation numbers as the caller gives them, an operation
-- order stops no long-term order, a returned drug is refunded, drugs are sent by the ordering office.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('13','住院','住院检查检验申请单格式','2'),
    ('14','住院','手术申请申请单格式','2'),
    ('15','住院','是否启用手术医嘱停止长期医嘱','0'),
    ('16','住院','住院退药时是否退费','0'),
    ('17','住院','发生科室是否单独发药','0');
-- Outpatient invoices: each operator's own, no invoice fee, split by summary, no negative invoice for a refund, which
-- goes back in cash; no drugs set out in advance, herbs not priced apart; prescriptions valid for a day.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('112','门诊','门诊发票领用方式','0'),
    ('113','门诊','发票工本费标准','0'),
    ('114','门诊','门诊发票费项目','0'),
    ('115','门诊','门诊个人结算发票分票方式','0'),
    ('116','门诊','门诊退费是否打印负票','0'),
    ('117','门诊','门诊退费金额返还患者方式','1'),
    ('118','门诊','是否启用预摆药','0'),
    ('119','门诊','中草药是否划价','0'),
    ('120','医生','药品处方有效期','1'),
    ('121','医生','检治费处方有效期','1');
-- Registration without invoices (so no shared number range), with its office recorded, valid for a day; queue numbers
-- given at registration, booked patients in the same line; every doctor's schedule shown.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('R4','挂号','门急诊挂号是否使用发票管理','1'),
    ('R5','挂号','挂号、门诊发票是否使用同一号段','0'),
    ('R6','挂号','门急诊挂号时是否记录科室','1'),
    ('R7','挂号','挂号有效期限','1'),
    ('R8','挂号','是否启用分诊台排队','0'),
    ('R9','挂号','预约患者是否在分诊台优先排队','0'),
    ('R10','挂号','门诊挂号是否显示普通医师排班信息','1');
-- Stores: no second-level store; transfers checked by the sending office. Sterile packs keep 14 days in winter, 7 in summer.
INSERT INTO T_SYSTEM_CONFIG (CONFIGURENO,SETTYPE,SETCONTENT,DEFAULTVALUE) VALUES
    ('S2','药库','是否启用二级库','0'),
    ('S3','药库','调拨单审核单位','0'),
    ('S4','供应室','无菌包冬天有效期','14'),
    ('S5','供应室','无菌包夏天有效期','7');

DROP TABLE IF EXISTS T_TCQD CASCADE;
CREATE TABLE T_TCQD (
    OPERATORID varchar,
    QDTIME timestamp,
    BUSICYCLENO varchar,
    QTTIME timestamp
);

DROP TABLE IF EXISTS T_TOOLBARS_OPERATOR CASCADE;
CREATE TABLE T_TOOLBARS_OPERATOR (
    OPERATORID varchar
);

DROP TABLE IF EXISTS T_TOOLBARS_ROLE CASCADE;
CREATE TABLE T_TOOLBARS_ROLE (
    ROLEID varchar
);

DROP TABLE IF EXISTS T_USERCERT_INFO CASCADE;
CREATE TABLE T_USERCERT_INFO (
    CAPIC varchar,
    CERTID varchar,
    CERTINFO varchar,
    CERTSN varchar,
    CODENO varchar,
    REGISTTIME timestamp,
    REGOPERATORID varchar,
    STATUS integer
);

DROP TABLE IF EXISTS T_VIRTUAL_STORAGE CASCADE;
CREATE TABLE T_VIRTUAL_STORAGE (
    VIRTUALNO varchar,
    DRUGSTOREID varchar,
    LEECHDOMNO varchar,
    AMOUNT numeric,
    CREATETIME timestamp,
    OPERATORID varchar
);

DROP TABLE IF EXISTS T_WHOLEMENU CASCADE;
CREATE TABLE T_WHOLEMENU (
    NODEID varchar,
    NODENAME varchar,
    PARENTNODE varchar,
    ISENDNODE varchar,
    PLUGINID varchar,
    COMMENTARY varchar,
    IMAGE bytea,
    DISPORDER varchar,
    TYPE varchar
);

DROP TABLE IF EXISTS T_WORKDEPARTE CASCADE;
CREATE TABLE T_WORKDEPARTE (
    DEPARTEID varchar,
    DEPARTENAME varchar,
    CODENO varchar,
    SPELLNO varchar,
    CUSTOMNO varchar,
    STROKENO varchar
);

DROP TABLE IF EXISTS T_WORKTYPE CASCADE;
CREATE TABLE T_WORKTYPE (
    WORKTYPE varchar,
    STARTTIME varchar,
    ENDTIME varchar,
    TYPEID varchar
);

DROP TABLE IF EXISTS USER_TABLES CASCADE;
CREATE TABLE USER_TABLES (
    TABLE_NAME varchar
);

-- The drugs' view: each drug detail under its LEECHDOMNO, as the DAOs' inline form of it reads them.
CREATE OR REPLACE VIEW V_CODEX AS
    SELECT T_CODEX_DETAIL.LEECHDOMDETAILNO AS LEECHDOMNO, T_CODEX_DETAIL.UNIT, T_CODEX_DETAIL.PACK, T_CODEX_DETAIL.CHANGERATIO
    FROM T_CODEX, T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO;

DROP TABLE IF EXISTS YB_HNJSCHARG CASCADE;
CREATE TABLE YB_HNJSCHARG (
    INHOSID varchar,
    DETAILACCOUNTID varchar,
    CURRENTINHOSMARK numeric,
    MEDICARETYPEID varchar,
    FEETYPEID varchar,
    ITEMID varchar
);

-- Stored procedures of the operation report and the medicare item import
-- PH_HOCUSREPORT (ReportOperationDAO.GetAllInfoByDate, "按时间获取手术数据"): the operations, with their anaesthesia (HOCUS...), done from startdate to enddate.
CREATE OR REPLACE FUNCTION ph_hocusreport(startdate timestamp, enddate timestamp) RETURNS SETOF o_operationregister LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY SELECT * FROM o_operationregister WHERE operatedtime BETWEEN startdate AND enddate ORDER BY operatedtime;
END $$;

-- YbjkImportItem (YbjkCorrespondingItemDAO.DealSysInitial, "处理系统初始化对照"): puts the charge items (AKZZXX01) and drugs (AKYPXX01)
-- that YBJK_CORRESPONDINGITEM lacks into it, keyed and priced as the DAO's GetDiffenentPrihisForHis pairs them; the medicare side is left to match.
CREATE OR REPLACE FUNCTION ybjkimportitem() RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO ybjk_correspondingitem (itemtype, itemnohis, itemnamehis, retailprice)
    SELECT 'AKZZXX01', s.itemid, s.chargeitem, s.unitprice FROM d_summary_info s
    WHERE NOT EXISTS (SELECT 1 FROM ybjk_correspondingitem c WHERE c.itemtype = 'AKZZXX01' AND c.itemnohis = s.itemid);
    INSERT INTO ybjk_correspondingitem (itemtype, itemnohis, itemnamehis, specs, retailprice)
    SELECT 'AKYPXX01', d.leechdomdetailno, d.tradename, d.specs, d.retailprice FROM t_codex_detail d
    WHERE NOT EXISTS (SELECT 1 FROM ybjk_correspondingitem c WHERE c.itemtype = 'AKYPXX01' AND c.itemnohis = d.leechdomdetailno);
END $$;

-- Stored procedures that the DAOs call: rolling fees and the transfer to another office.

-- PH_ACCOUNTROLLFEE (InHosChargeDetailDAO.AccountRollFee): posts each rolling fee of the stay (H_INHOS_ROLLFEE) to
-- H_INHOSCHARGE_DETAIL as ACCOUNTSTYPE '滚动', one row a day after COUNTPRICEENDDATE up to today, adds the money to
-- the stay's totals and moves COUNTPRICEENDDATE to today. err: 0 done (the callers' test), 1 no unsettled stay.
CREATE OR REPLACE FUNCTION ph_accountrollfee(zyh varchar, zybs integer, OUT err integer) LANGUAGE plpgsql AS $$
DECLARE
    s H_INHOS_RECORD%ROWTYPE;
    f record;
    d date;
    n integer;
    posted numeric := 0;
BEGIN
    SELECT * INTO s FROM H_INHOS_RECORD WHERE INHOSID = zyh AND CURRENTINHOSMARK = zybs AND INHOSSTATE = 0;
    IF NOT FOUND THEN err := 1; RETURN; END IF;
    FOR f IN SELECT r.*, (SELECT ESPECIALCHECK FROM D_SUMMARY_INFO WHERE ITEMID = r.CHARGEITEMID LIMIT 1) AS ESPECIALCHECK
             FROM H_INHOS_ROLLFEE r WHERE r.INHOSID = zyh AND r.CURRENTINHOSMARK = zybs LOOP
        d := f.COUNTPRICEENDDATE::date + 1;
        WHILE d <= current_date LOOP
            -- the patient's detail and bill numbers, as InHosMaxSerialNo draws them
            UPDATE H_PATIENTBUSINESSID SET MAXDETAILACCOUNT = MAXDETAILACCOUNT + 1, MAXBILLID = MAXBILLID + 1 WHERE INHOSID = zyh;
            IF NOT FOUND THEN INSERT INTO H_PATIENTBUSINESSID (INHOSID, MAXDETAILACCOUNT, MAXBILLID) VALUES (zyh, 1, 1); END IF;
            INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID, CURRENTINHOSMARK, DIAGNOSEID, DETAILACCOUNTID, BILLID, ITEMID, UNITPRICE,
                AMOUNT, MONEY, BILLOFOFFICEID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID, ACCOUNTSTYPE, CASHDEFRAY,
                ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY, CANCELMARK, MEDICARETYPE, ESCAPECHARGEMARK, OCCURDATE)
            SELECT zyh, zybs, s.DIAGNOSEID, lpad(MAXDETAILACCOUNT::text, 5, '0'), lpad(MAXBILLID::text, 5, '0'), f.CHARGEITEMID,
                f.PRICE, 1, f.PRICE, s.INHOSOFFICEID, s.INHOSOFFICEID, s.INHOSOFFICEID, now(), '自动滚动', '滚动', 0, 0, 0, 0, 0,
                f.ESPECIALCHECK, 0, d
            FROM H_PATIENTBUSINESSID WHERE INHOSID = zyh;
            posted := posted + f.PRICE;
            d := d + 1;
        END LOOP;
    END LOOP;
    UPDATE H_INHOS_RECORD SET TOTALCONSUMEMONEY = COALESCE(TOTALCONSUMEMONEY, 0) + posted, BALANCEMONEY = COALESCE(BALANCEMONEY, 0) - posted
        WHERE INHOSID = zyh AND CURRENTINHOSMARK = zybs;
    UPDATE H_INHOS_ROLLFEE SET COUNTPRICEENDDATE = current_date WHERE INHOSID = zyh AND CURRENTINHOSMARK = zybs;
    err := 0;
END $$;

-- PH_TRANSFEROFFICE (ChangeBedDAO.ExeProcTransferOffice), run after ChangeBedRules has written the stay's latest
-- transfer (H_TRANSFER_OFFICE) and the new bed's rolling fees: checks that transfer, then, when it is dated before
-- today, cancels the rolling charges after its day (CANCELMARK 1, with a negated copy marked 2) and rolls the new
-- fees from there. err: 0 done; 1 transfer dated before admission; 2 before the stay's previous transfer;
-- 3 the new bed is held by another patient in hospital; 4 a home-bed patient (INHOSTRACK '家庭病床').
CREATE OR REPLACE FUNCTION ph_transferoffice(zyh varchar, OUT err integer) LANGUAGE plpgsql AS $$
DECLARE
    s H_INHOS_RECORD%ROWTYPE;
    t H_TRANSFER_OFFICE%ROWTYPE;
    reversed numeric;
BEGIN
    SELECT * INTO s FROM H_INHOS_RECORD WHERE INHOSID = zyh AND INHOSSTATE = 0;
    SELECT * INTO t FROM H_TRANSFER_OFFICE WHERE INHOSID = zyh AND CURRENTINHOSMARK = s.CURRENTINHOSMARK ORDER BY DEALTIME DESC LIMIT 1;
    IF t.TRANSFERTIME::date < s.ENTERHOSDATE::date THEN err := 1; RETURN; END IF;
    IF EXISTS (SELECT 1 FROM H_TRANSFER_OFFICE WHERE INHOSID = zyh AND CURRENTINHOSMARK = s.CURRENTINHOSMARK
               AND TRANSFEROFFICEID <> t.TRANSFEROFFICEID AND TRANSFERTIME > t.TRANSFERTIME) THEN err := 2; RETURN; END IF;
    IF trim(COALESCE(t.NOWBEDID, '')) <> '' AND EXISTS (SELECT 1 FROM H_INHOS_RECORD WHERE INHOSSTATE = 0 AND INHOSID <> zyh
               AND INHOSOFFICEID = t.TRANSFERINOFFICEID AND OFFICEBEDID = t.NOWBEDID) THEN err := 3; RETURN; END IF;
    IF trim(COALESCE(s.INHOSTRACK, '')) = '家庭病床' THEN err := 4; RETURN; END IF;
    IF t.TRANSFERTIME::date < current_date THEN
        SELECT COALESCE(SUM(MONEY), 0) INTO reversed FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = zyh
            AND CURRENTINHOSMARK = s.CURRENTINHOSMARK AND ACCOUNTSTYPE LIKE '%滚动%' AND OCCURDATE > t.TRANSFERTIME::date AND CANCELMARK = 0;
        INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID, CURRENTINHOSMARK, DIAGNOSEID, DETAILACCOUNTID, BILLID, ITEMID, UNITPRICE, AMOUNT,
            MONEY, BILLOFOFFICEID, EXECOFFICEID, OCCUROFFICEID, BILLOFDOCTORID, OPERATEDATE, OPERATORID, ACCOUNTSTYPE, CASHDEFRAY,
            ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY, CANCELMARK, MEDICARETYPE, CHECKID, ESCAPECHARGEMARK, OCCURDATE)
        SELECT INHOSID, CURRENTINHOSMARK, DIAGNOSEID, DETAILACCOUNTID, BILLID, ITEMID, UNITPRICE, -AMOUNT, -MONEY, BILLOFOFFICEID,
            EXECOFFICEID, OCCUROFFICEID, BILLOFDOCTORID, now(), OPERATORID, ACCOUNTSTYPE, -CASHDEFRAY, -ACCOUNTDEFRAY, -DISCOUNTPAY,
            -SELFMONEYPAY, 2, MEDICARETYPE, CHECKID, ESCAPECHARGEMARK, OCCURDATE
        FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = zyh AND CURRENTINHOSMARK = s.CURRENTINHOSMARK AND ACCOUNTSTYPE LIKE '%滚动%'
            AND OCCURDATE > t.TRANSFERTIME::date AND CANCELMARK = 0;
        UPDATE H_INHOSCHARGE_DETAIL SET CANCELMARK = 1 WHERE INHOSID = zyh AND CURRENTINHOSMARK = s.CURRENTINHOSMARK
            AND ACCOUNTSTYPE LIKE '%滚动%' AND OCCURDATE > t.TRANSFERTIME::date AND CANCELMARK = 0;
        UPDATE H_INHOS_RECORD SET TOTALCONSUMEMONEY = TOTALCONSUMEMONEY - reversed, BALANCEMONEY = BALANCEMONEY + reversed
            WHERE INHOSID = zyh AND CURRENTINHOSMARK = s.CURRENTINHOSMARK;
        SELECT r.err INTO err FROM ph_accountrollfee(zyh, s.CURRENTINHOSMARK::integer) r;
        RETURN;
    END IF;
    err := 0;
END $$;

-- Inpatient settlement procedures (LeaveHosRecordDAO, AccountBalanceDAO), written from their callers.
-- The next serial number of a business mark, as InHosMaxSerialNo.GetMaxSerialNo counts it.
CREATE OR REPLACE FUNCTION ph_inhos_maxid(p_mark varchar) RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    v integer;
BEGIN
    UPDATE H_INHOS_MAXID SET MAXID = MAXID + 1 WHERE BUSINESSMARK = p_mark RETURNING MAXID INTO v;
    IF NOT FOUND THEN
        INSERT INTO H_INHOS_MAXID (BUSINESSMARK, MAXID, MARK) VALUES (p_mark, 1, '');
        v := 1;
    END IF;
    RETURN v;
END $$;

-- The next discharge invoice: the operator's own, or anyone's when 出院发票领用方式 is 1.
CREATE OR REPLACE FUNCTION ph_leavehos_invoice(p_operator varchar) RETURNS varchar LANGUAGE plpgsql AS $$
DECLARE
    v_id numeric;
    v_no varchar;
BEGIN
    SELECT ID, CURRNUMBER INTO v_id, v_no FROM T_OPERATOR_INVOICE
     WHERE INVOICETYPE = '出院发票' AND SURPLUSNUMBER > '0' AND CURRNUMBER <= ENDNUMBER
       AND (OPERATORID = p_operator OR (SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE SETCONTENT = '出院发票领用方式') = '1')
     ORDER BY ID LIMIT 1;
    IF NOT FOUND THEN
        RAISE EXCEPTION '您没有可用的出院发票！';
    END IF;
    UPDATE T_OPERATOR_INVOICE SET CURRNUMBER = lpad((CURRNUMBER::bigint + 1)::text, 10, '0'),
        SURPLUSNUMBER = (SURPLUSNUMBER::bigint - 1)::text WHERE ID = v_id;
    RETURN v_no;
END $$;

-- Copies the stay of a settled mark into H_LEAVEHOS_RECORD and moves its charges, drugs, advances and
-- dispensing from the in-hospital tables to the discharged ones.
CREATE OR REPLACE FUNCTION ph_move_to_leavehos(p_zyh varchar, p_mark integer, p_diag varchar, p_mode varchar,
    p_operator varchar, p_state numeric, p_text varchar) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO H_LEAVEHOS_RECORD (INHOSID, CURRENTINHOSMARK, DIAGNOSEID, CASEID, INHOSTIMES, SICKTYPEID, FEETYPEID, LINKMAN,
        RELATION, ADDRESS, RELATIONPOSTCODE, LINKMODE, RELATIONTELEPHONE, ENTERHOSOFFICEID, INHOSOFFICEID, CHARGEDOCTORID,
        ENTERHOSDIAGNOSEID, ENTERHOSDATE, ENTERMODE, INHOSPURPOSEID, INHOSTRACK, ENTEROFFICEDATE, OFFICEBEDID,
        BEDDATE, ADVANCEMONEY, TOTALCONSUMEMONEY, BALANCEMONEY, CLINICDOCTORID, INTRODUCER, CAUTIONERID, MOTHERID, AGE, AGEUNIT,
        CHARGEFEE, CHEQUEFEE, TENDLEVEL, INSHOSTIMS, INHOSSTATE, MARK, ENTERHOSOPERATORID, ENTERHOSTRANSACTDATE, AFTERABATEMOENY,
        LEAVEHOSDIAGNOSEID, LEAVEHOSMODE, LEAVEHOSDATE, INHOSDAYS, LEAVEHOSOPERATORID, LEAVEHOSTRANSACTDATE, BESPEAKID)
    SELECT r.INHOSID, r.CURRENTINHOSMARK, r.DIAGNOSEID, r.CASEID, r.INHOSTIMES, r.SICKTYPEID, r.FEETYPEID, r.LINKMAN,
        r.RELATION, r.ADDRESS, r.RELATIONPOSTCODE, r.LINKMODE, r.RELATIONTELEPHONE, r.ENTERHOSOFFICEID, r.INHOSOFFICEID, r.CHARGEDOCTORID,
        r.ENTERHOSDIAGNOSEID, r.ENTERHOSDATE, r.ENTERMODE, r.INHOSPURPOSEID, r.INHOSTRACK, r.ENTEROFFICEDATE, r.OFFICEBEDID,
        r.BEDDATE, r.ADVANCEMONEY, r.TOTALCONSUMEMONEY, r.BALANCEMONEY, r.CLINICDOCTORID, r.INTRODUCER, r.CAUTIONERID, r.MOTHERID, r.AGE, r.AGEUNIT,
        r.CHARGEFEE, r.CHEQUEFEE, r.TENDLEVEL, r.INSHOSTIMS, COALESCE(p_state, r.INHOSSTATE), COALESCE(p_text, r.MARK, ''), r.OPERATORID,
        r.TRANSACTDATE, b.TOTALCONSUMEMONEY - b.DISCOUNTPAY, p_diag, p_mode, b.LEAVEHOSDATE, b.INHOSDAYS, p_operator, now(), r.BESPEAKID
      FROM H_INHOS_RECORD r JOIN H_BALANCE_RECORD b ON b.INHOSID = r.INHOSID AND b.CURRENTINHOSMARK = r.CURRENTINHOSMARK AND b.OPERATETYPE = 1
     WHERE r.INHOSID = p_zyh AND r.CURRENTINHOSMARK = p_mark;
    INSERT INTO H_LEAVEHOSCHARGE_DETAIL (INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE,
        AMOUNT, MONEY, BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID, ACCOUNTSTYPE, CASHDEFRAY,
        ACCOUNTDEFRAY, DISCOUNTPAY, LOWMONEYPAY, MEDICARETYPE, OCCURDATE, CANCELDETAILACCOUNTID, ESCAPECHARGEMARK)
    SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE,
        AMOUNT, MONEY, BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID, ACCOUNTSTYPE, CASHDEFRAY,
        ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY, MEDICARETYPE, OCCURDATE, '0', ESCAPECHARGEMARK
      FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO H_LEAVEHOSLEECHDOM_RECORD (INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, ECIPENUM, UNITPRICE,
        AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, STOREROOMID, OCCUROFFICEID, OPERATEDATE, OPERATORID, LEAVEHOSLEECHDOM,
        SENDLEECHDOMMARK, MEDICARETYPE, LEECHSOURCETYPE, EXECTYPE, SERIALNO, NMEDICARETYPE)
    SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, ECIPENUM, UNITPRICE,
        AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, STOREROOMID, OCCUROFFICEID, OPERATEDATE, OPERATORID, LEAVEHOSLEECHDOM,
        SENDLEECHDOMMARK, MEDICARETYPE, LEECHSOURCETYPE, EXECTYPE, SERIALNO, NMEDICARETYPE
      FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO H_LEAVEHOSLEECHDOM_DETAIL (INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, LEECHDOMBATCH, BUYPRICE,
        WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY, STOREROOMID, OPERATEDATE)
    SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, LEECHDOMBATCH, BUYPRICE,
        WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY, STOREROOMID, OPERATEDATE
      FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO H_DEAL_ADVANCE (ADVANCEID, CANCELMARK, INHOSID, CURRENTINHOSMARK, OFFICEID, RECEIPTID, MONEY, PAYMODEID, CHEQUEID,
        BUSINESSBANK, OPERATEDATE, OPERATORID)
    SELECT ADVANCEID, CANCELMARK, INHOSID, CURRENTINHOSMARK, OFFICEID, RECEIPTID, PAYMONEY, PAYMODEID, CHEQUEID,
        BUSINESSBANK, OPERATEDATE, OPERATORID
      FROM H_ADVANCE_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_ADVANCE_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO P_LEAVEHOSSENDLEECHDOM (ID, INHOSID, DETAILACCOUNTID, LEECHDOMSTATE, OPERATEDATE, OPERATORID, CURRENTINHOSMARK,
        EXECPHARMACYID, DOSAGEPHYSICIANID, LEECHDOMNO, UNITPRICE, AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, ECIPESTOREROOMID,
        OCCUROFFICEID, ECIPEOPERATEDATE, ECIPEOPERATORID, LEAVEHOSLEECHDOM, OFFICESENDLEENUM, SERIALNO, FREQ, DOSE, DOSEUNIT, EXECTYPE,
        LEECHSOURCETYPE)
    SELECT ID, INHOSID, DETAILACCOUNTID, LEECHDOMSTATE, OPERATEDATE, OPERATORID, CURRENTINHOSMARK,
        EXECPHARMACYID, DOSAGEPHYSICIANID, LEECHDOMNO, UNITPRICE, AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, ECIPESTOREROOMID,
        OCCUROFFICEID, ECIPEOPERATEDATE, ECIPEOPERATORID, LEAVEHOSLEECHDOM, APPLYID, SERIALNO, FREQ, DOSE, DOSEUNIT, EXECTYPE,
        LEECHSOURCETYPE
      FROM P_INHOSSENDLEECHDOM WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM P_INHOSSENDLEECHDOM WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
END $$;

-- The way back: moves the discharged charges, drugs, advances and dispensing of a mark into the in-hospital
-- tables and drops its H_LEAVEHOS_RECORD row.
CREATE OR REPLACE FUNCTION ph_move_to_inhos(p_zyh varchar, p_mark integer) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO H_INHOSCHARGE_DETAIL (INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE,
        AMOUNT, MONEY, BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID, ACCOUNTSTYPE, CASHDEFRAY,
        ACCOUNTDEFRAY, DISCOUNTPAY, SELFMONEYPAY, MEDICARETYPE, OCCURDATE, ESCAPECHARGEMARK)
    SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, CANCELMARK, DIAGNOSEID, BILLID, ITEMID, UNITPRICE,
        AMOUNT, MONEY, BILLOFOFFICEID, BILLOFDOCTORID, EXECOFFICEID, OCCUROFFICEID, OPERATEDATE, OPERATORID, ACCOUNTSTYPE, CASHDEFRAY,
        ACCOUNTDEFRAY, DISCOUNTPAY, LOWMONEYPAY, MEDICARETYPE, OCCURDATE, ESCAPECHARGEMARK
      FROM H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO H_INHOSLEECHDOM_RECORD (INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, ECIPENUM, UNITPRICE,
        AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, STOREROOMID, OCCUROFFICEID, OPERATEDATE, OPERATORID, LEAVEHOSLEECHDOM,
        SENDLEECHDOMMARK, MEDICARETYPE, LEECHSOURCETYPE, EXECTYPE, SERIALNO, NMEDICARETYPE)
    SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, ECIPENUM, UNITPRICE,
        AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, STOREROOMID, OCCUROFFICEID, OPERATEDATE, OPERATORID, LEAVEHOSLEECHDOM,
        SENDLEECHDOMMARK, MEDICARETYPE, LEECHSOURCETYPE, EXECTYPE, SERIALNO, NMEDICARETYPE
      FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO H_INHOSLEECHDOM_DETAIL (INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, LEECHDOMBATCH, BUYPRICE,
        WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY, STOREROOMID, OPERATEDATE)
    SELECT INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMSTATE, LEECHDOMNO, LEECHDOMBATCH, BUYPRICE,
        WHOLESALEPRICE, RETAILPRICE, AMOUNT, MONEY, STOREROOMID, OPERATEDATE
      FROM H_LEAVEHOSLEECHDOM_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_LEAVEHOSLEECHDOM_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO H_ADVANCE_RECORD (ADVANCEID, CANCELMARK, INHOSID, CURRENTINHOSMARK, OFFICEID, RECEIPTID, PAYMONEY, PAYMODEID, CHEQUEID,
        BUSINESSBANK, OPERATEDATE, OPERATORID)
    SELECT ADVANCEID, CANCELMARK, INHOSID, CURRENTINHOSMARK, OFFICEID, RECEIPTID, MONEY, PAYMODEID, CHEQUEID,
        BUSINESSBANK, OPERATEDATE, OPERATORID
      FROM H_DEAL_ADVANCE WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_DEAL_ADVANCE WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    INSERT INTO P_INHOSSENDLEECHDOM (ID, INHOSID, DETAILACCOUNTID, LEECHDOMSTATE, OPERATEDATE, OPERATORID, CURRENTINHOSMARK,
        EXECPHARMACYID, DOSAGEPHYSICIANID, LEECHDOMNO, UNITPRICE, AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, ECIPESTOREROOMID,
        OCCUROFFICEID, ECIPEOPERATEDATE, ECIPEOPERATORID, LEAVEHOSLEECHDOM, APPLYID, SERIALNO, FREQ, DOSE, DOSEUNIT, EXECTYPE,
        LEECHSOURCETYPE)
    SELECT ID, INHOSID, DETAILACCOUNTID, LEECHDOMSTATE, OPERATEDATE, OPERATORID, CURRENTINHOSMARK,
        EXECPHARMACYID, DOSAGEPHYSICIANID, LEECHDOMNO, UNITPRICE, AMOUNT, MONEY, DOSAGE, BILLOFOFFICEID, BILLOFDOCTORID, ECIPESTOREROOMID,
        OCCUROFFICEID, ECIPEOPERATEDATE, ECIPEOPERATORID, LEAVEHOSLEECHDOM, OFFICESENDLEENUM, SERIALNO, FREQ, DOSE, DOSEUNIT, EXECTYPE,
        LEECHSOURCETYPE
      FROM P_LEAVEHOSSENDLEECHDOM WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM P_LEAVEHOSSENDLEECHDOM WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
    DELETE FROM H_LEAVEHOS_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_mark;
END $$;

-- Settlement (AccountBalanceRules.DealAccountBalance): p_err 2 when the stay's total spending differs from its
-- charges, -1 when no unsettled stay is found, else 0 with the settlement (OPERATETYPE 1) and its lines per
-- invoice item written and the stay marked settled (INHOSSTATE 1). The kind (p_jfbs) and roll flag (p_tcbs) imply no step.
CREATE OR REPLACE FUNCTION PH_ACCOUNTBALANCE(p_zyh varchar, p_zybs varchar, p_cyrq timestamp, p_czy varchar, p_jfbs integer,
    p_tcbs integer, OUT p_err integer) LANGUAGE plpgsql AS $$
DECLARE
    v_mark integer := p_zybs::integer;
    r record;
    v_total numeric;
    v_cash numeric;
    v_cheque numeric;
    v_id integer;
BEGIN
    SELECT * INTO r FROM H_INHOS_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = v_mark AND INHOSSTATE = 0;
    IF NOT FOUND THEN
        p_err := -1;
        RETURN;
    END IF;
    SELECT COALESCE(SUM(MONEY), 0) INTO v_total FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = v_mark;
    IF round(COALESCE(r.TOTALCONSUMEMONEY, 0), 2) <> round(v_total, 2) THEN
        p_err := 2;
        RETURN;
    END IF;
    SELECT COALESCE(SUM(a.PAYMONEY) FILTER (WHERE t.CHARGETYPE = '现金'), 0), COALESCE(SUM(a.PAYMONEY) FILTER (WHERE t.CHARGETYPE = '支票'), 0)
      INTO v_cash, v_cheque
      FROM H_ADVANCE_RECORD a JOIN H_CHARGE_TYPE t ON t.CHARGETYPEID = a.PAYMODEID
     WHERE a.INHOSID = p_zyh AND a.CURRENTINHOSMARK = v_mark;
    v_id := ph_inhos_maxid('BalanceID');
    INSERT INTO H_BALANCE_RECORD (BALANCEID, OPERATETYPE, INHOSID, CURRENTINHOSMARK, LEAVEHOSDATE, INHOSDAYS, BALANCEDATE, INVOICEID,
        TOTALCONSUMEMONEY, PAYMENTMONEY, INFACTMONEY, CASHRETURN, CHEQUERETURN, OPERATEDATE, OPERATORID, CASHADVANCE, CHEQUEADVANCE,
        PATCHMONEY, PERSONALMONEY, MIDACCOUNTMARK, DISCOUNTPAY, AGREEMENTMONEY, YEARDISCOUNTPAYACCUMULATIVE, YEARDISCOUNTPAYMONEY,
        STARTMONEY, MEDICAREACCUMULATIVEMONEY, PERSONALACCOUNTPAY, MARGINMONEY, OUTHOSARREARAGE, PREPAY1, PREPAY2, PREPAY3, PREPAY4,
        PREPAY5, PREPAY6, SPECIALMONEY, OTHERALLOWANCE)
    VALUES (v_id, 1, p_zyh, v_mark, p_cyrq, COALESCE(NULLIF(date_part('day', p_cyrq - r.ENTERHOSDATE)::integer, 0), 1), now(), '0000000000',
        v_total, v_total, 0, greatest(v_cash + v_cheque - v_total, 0), 0, now(), p_czy, v_cash, v_cheque,
        greatest(v_total - v_cash - v_cheque, 0), v_total, 0, 0, 0, 0, 0,
        0, 0, 0, 0, 0, 0, 0, 0, 0,
        0, 0, 0, 0);
    INSERT INTO H_BALANCE_DETAIL (BALANCEID, INHOSID, INVOICEITEMID, CURRENTINHOSMARK, PAYMENTMONEY, INFACTMONEY)
    SELECT v_id, p_zyh, i.INVOICEID, v_mark, SUM(c.MONEY), SUM(c.MONEY)
      FROM H_INHOSCHARGE_DETAIL c JOIN D_SUMMARY_INFO s ON s.ITEMID = c.ITEMID JOIN T_INHOSINVOICEITEM i ON i.INVOICEID = s.INHOSINVOICEID
     WHERE c.INHOSID = p_zyh AND c.CURRENTINHOSMARK = v_mark GROUP BY i.INVOICEID;
    UPDATE H_INHOS_RECORD SET INHOSSTATE = 1 WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = v_mark;
    p_err := 0;
END $$;

-- Discharge (LeaveHosRecordRules.OutHos): ERR 1 when the settled stay is missing or its total differs from the
-- charges or the settlement's lines, else 0 with the stay, its ledger, roll fees and orders moved to the
-- discharged tables, the bed freed and the settlement turned discharged (OPERATETYPE 3) on a discharge invoice;
-- the remark (bz) implies no step.
CREATE OR REPLACE FUNCTION PH_OUTHOS(zyh varchar, cyzd varchar, cyfs varchar, bz varchar, "v_Operator" varchar, ssje numeric,
    xjtk numeric, OUT ERR integer) LANGUAGE plpgsql AS $$
DECLARE
    v_mark integer;
    v_bed varchar;
    b record;
    v_patch numeric;
BEGIN
    SELECT CURRENTINHOSMARK, OFFICEBEDID INTO v_mark, v_bed FROM H_INHOS_RECORD WHERE INHOSID = zyh AND INHOSSTATE = 1;
    SELECT * INTO b FROM H_BALANCE_RECORD WHERE INHOSID = zyh AND CURRENTINHOSMARK = v_mark AND OPERATETYPE = 1;
    IF NOT FOUND
        OR round(b.TOTALCONSUMEMONEY, 2) <> (SELECT round(COALESCE(SUM(MONEY), 0), 2) FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = zyh)
        OR round(b.TOTALCONSUMEMONEY, 2) <> (SELECT round(COALESCE(SUM(PAYMENTMONEY), 0), 2) FROM H_BALANCE_DETAIL
                                               WHERE INHOSID = zyh AND CURRENTINHOSMARK = v_mark) THEN
        ERR := 1;
        RETURN;
    END IF;
    PERFORM ph_move_to_leavehos(zyh, v_mark, cyzd, cyfs, "v_Operator", NULL, NULL);
    INSERT INTO H_LEAVEHOS_ROLLFEE (INHOSID, CURRENTINHOSMARK, CHARGEITEMID, CHARGEITEM, UNIT, PRICE, COUNTPRICEENDDATE)
    SELECT INHOSID, CURRENTINHOSMARK, CHARGEITEMID, CHARGEITEM, UNIT, PRICE, COUNTPRICEENDDATE FROM H_INHOS_ROLLFEE WHERE INHOSID = zyh;
    DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID = zyh;
    INSERT INTO C_OUTHOSLTMEDORD (INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE, STOPDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID, MEDORDNURSEID, STOPDOCTORID, STOPNURSEID, OPERATORID)
    SELECT INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE, STOPDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID::integer, MEDORDNURSEID::integer, STOPDOCTORID::integer, STOPNURSEID::integer, OPERATORID
      FROM C_LONGTERMMEDORD WHERE INHOSID = zyh;
    DELETE FROM C_LONGTERMMEDORD WHERE INHOSID = zyh;
    INSERT INTO C_OUTHOSTEMPMEDORD (INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID, MEDORDNURSEID, OPERATORID, INVALIDMARK, INVALIDOPERATOR, INVALIDTIME, NOTE)
    SELECT INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID::integer, MEDORDNURSEID::integer, OPERATORID, INVALIDMARK, INVALIDOPERATOR, INVALIDTIME, NOTE
      FROM C_TEMPMEDORD WHERE INHOSID = zyh;
    DELETE FROM C_TEMPMEDORD WHERE INHOSID = zyh;
    DELETE FROM H_INHOS_RECORD WHERE INHOSID = zyh;
    UPDATE H_BED_FILE SET BEDISUSE = 0 WHERE BEDID = v_bed;
    v_patch := greatest(b.TOTALCONSUMEMONEY - b.CASHADVANCE - b.CHEQUEADVANCE - b.DISCOUNTPAY - b.AGREEMENTMONEY, 0);
    UPDATE H_BALANCE_RECORD SET OPERATETYPE = 3, INVOICEID = ph_leavehos_invoice("v_Operator"), CASHRETURN = xjtk, CHEQUERETURN = 0,
        INFACTMONEY = CASE (SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE SETCONTENT = '出院发票实际金额是否四舍五入') WHEN '1' THEN round(ssje, 2) ELSE ssje END,
        PATCHMONEY = v_patch, OUTHOSARREARAGE = greatest(v_patch - ssje, 0)
     WHERE INHOSID = zyh AND CURRENTINHOSMARK = v_mark AND OPERATETYPE = 1;
    ERR := 0;
END $$;

-- Discharge recalled (LeaveHosRecordRules.DealLeaveHosRecall): ERR 1 when the mark has no discharge, else 0 with
-- the recall written to H_BALANCE_RETURN, the stay, its ledger and orders back in the in-hospital tables as settled
-- (INHOSSTATE 1) and the settlement back to OPERATETYPE 1.
CREATE OR REPLACE FUNCTION PH_LEAVEHOSRECALL("InHosID" varchar, "CurrentInHosMark" integer, "OperatorID" varchar, OUT ERR integer)
    LANGUAGE plpgsql AS $$
DECLARE
    b record;
    l record;
BEGIN
    SELECT * INTO b FROM H_BALANCE_RECORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark" AND OPERATETYPE = 3;
    SELECT * INTO l FROM H_LEAVEHOS_RECORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark";
    IF b.INHOSID IS NULL OR l.INHOSID IS NULL THEN
        ERR := 1;
        RETURN;
    END IF;
    INSERT INTO H_BALANCE_RETURN (RETURNID, INHOSID, CURRENTINHOSMARK, ENTERHOSDATE, LEAVEHOSDATE, INHOSDAYS, BALANCEOPERATORID,
        BALANCETIME, RETURNOPERATORID, RETURNTIME, RETURNMODE)
    VALUES (ph_inhos_maxid('RETURNID'), "InHosID", "CurrentInHosMark", l.ENTERHOSDATE, l.LEAVEHOSDATE, b.INHOSDAYS, b.OPERATORID,
        b.BALANCEDATE, "OperatorID", now(), 1);
    INSERT INTO H_INHOS_RECORD (INHOSID, CURRENTINHOSMARK, DIAGNOSEID, CASEID, INHOSTIMES, SICKTYPEID, FEETYPEID, LINKMAN,
        RELATION, ADDRESS, RELATIONPOSTCODE, LINKMODE, RELATIONTELEPHONE, ENTERHOSOFFICEID, INHOSOFFICEID, CHARGEDOCTORID,
        ENTERHOSDIAGNOSEID, ENTERHOSDATE, ENTERMODE, INHOSPURPOSEID, INHOSTRACK, ENTEROFFICEDATE, OFFICEBEDID,
        BEDDATE, ADVANCEMONEY, TOTALCONSUMEMONEY, BALANCEMONEY, CLINICDOCTORID, INTRODUCER, CAUTIONERID, MOTHERID, AGE, AGEUNIT,
        CHARGEFEE, CHEQUEFEE, TENDLEVEL, INSHOSTIMS, INHOSSTATE, MARK, OPERATORID, TRANSACTDATE, BESPEAKID, ALLOWARREARAGEMONEY)
    SELECT INHOSID, CURRENTINHOSMARK, DIAGNOSEID, CASEID, INHOSTIMES, SICKTYPEID, FEETYPEID, LINKMAN,
        RELATION, ADDRESS, RELATIONPOSTCODE, LINKMODE, RELATIONTELEPHONE, ENTERHOSOFFICEID, INHOSOFFICEID, CHARGEDOCTORID,
        ENTERHOSDIAGNOSEID, ENTERHOSDATE, ENTERMODE, INHOSPURPOSEID, INHOSTRACK, ENTEROFFICEDATE, OFFICEBEDID,
        BEDDATE, ADVANCEMONEY, TOTALCONSUMEMONEY, BALANCEMONEY, CLINICDOCTORID, INTRODUCER, CAUTIONERID, MOTHERID, AGE, AGEUNIT,
        CHARGEFEE, CHEQUEFEE, TENDLEVEL, INSHOSTIMS, 1, MARK, ENTERHOSOPERATORID, ENTERHOSTRANSACTDATE, '', 0
      FROM H_LEAVEHOS_RECORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark";
    PERFORM ph_move_to_inhos("InHosID", "CurrentInHosMark");
    INSERT INTO C_LONGTERMMEDORD (INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE, STOPDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID, MEDORDNURSEID, STOPDOCTORID, STOPNURSEID, OPERATORID)
    SELECT INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE, STOPDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID, MEDORDNURSEID, STOPDOCTORID, STOPNURSEID, OPERATORID
      FROM C_OUTHOSLTMEDORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark";
    DELETE FROM C_OUTHOSLTMEDORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark";
    INSERT INTO C_TEMPMEDORD (INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID, MEDORDNURSEID, OPERATORID, INVALIDMARK, INVALIDOPERATOR, INVALIDTIME, NOTE)
    SELECT INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO, DIAGNOSEID, STARTTIME, ITEMNO, MEDORDTYPE, MEDORD, FREQID,
        USAGEID, DOSE, DOSEUNIT, DOSECOUNT, AMOUNT, TOTALAMOUNT, EXECOFFICEID, UNITPRICE, PAYSUM, IRRRESULT, CHILDREN, OCCURDATE,
        LSTEXECDATE, EXECTIMES, OUTHOSMED, MEDORDDOCTORID, MEDORDNURSEID, OPERATORID, INVALIDMARK, INVALIDOPERATOR, INVALIDTIME, NOTE
      FROM C_OUTHOSTEMPMEDORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark";
    DELETE FROM C_OUTHOSTEMPMEDORD WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark";
    UPDATE H_BALANCE_RECORD SET OPERATETYPE = 1 WHERE INHOSID = "InHosID" AND CURRENTINHOSMARK = "CurrentInHosMark" AND OPERATETYPE = 3;
    ERR := 0;
END $$;

-- Mid-stay settlement (LeaveHosRecordRules.MidAccount): err 1 when the stay has no settlement to carry over, else 0
-- with the settlement marked mid-stay (MIDACCOUNTMARK 1) on a discharge invoice, the mark's stay copied as
-- 中途结转 and its ledger moved to the discharged tables, and the stay going on, unsettled, under the next mark;
-- the bills-printed flag (p_tf) implies no step.
CREATE OR REPLACE FUNCTION PH_MID(p_zyh varchar, p_cyrq timestamp, p_czy varchar, "p_InfactMoney" numeric, p_cashreturn numeric,
    p_tf integer, OUT err integer) LANGUAGE plpgsql AS $$
DECLARE
    v_mark integer;
BEGIN
    SELECT CURRENTINHOSMARK INTO v_mark FROM H_INHOS_RECORD WHERE INHOSID = p_zyh AND INHOSSTATE = 1;
    UPDATE H_BALANCE_RECORD SET LEAVEHOSDATE = p_cyrq, INVOICEID = ph_leavehos_invoice(p_czy), INFACTMONEY = "p_InfactMoney",
        CASHRETURN = p_cashreturn
     WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = v_mark AND OPERATETYPE = 1 AND MIDACCOUNTMARK = 0;
    IF NOT FOUND THEN
        err := 1;
        RETURN;
    END IF;
    PERFORM ph_move_to_leavehos(p_zyh, v_mark, NULL, NULL, p_czy, 0, '中途结转');
    UPDATE H_BALANCE_RECORD SET MIDACCOUNTMARK = 1 WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = v_mark AND OPERATETYPE = 1;
    UPDATE H_INHOS_RECORD SET CURRENTINHOSMARK = v_mark + 1, INHOSSTATE = 0, TOTALCONSUMEMONEY = 0, ADVANCEMONEY = 0, BALANCEMONEY = 0
     WHERE INHOSID = p_zyh;
    err := 0;
END $$;

-- Single-fee settlement (LeaveHosRecordRules.SingleFeeBalance): carries the settled stay over as the mid-stay
-- settlement does; the caller's admission date and bill total imply no step of their own.
CREATE OR REPLACE FUNCTION PH_SINGLEFEEBALANCE(p_zyh varchar, p_mxzhhj varchar, p_ryrq timestamp, p_cyrq timestamp, p_czy varchar,
    "p_InfactMoney" numeric, p_cashreturn numeric, OUT err integer) LANGUAGE plpgsql AS $$
BEGIN
    err := (SELECT m.err FROM PH_MID(p_zyh, p_cyrq, p_czy, "p_InfactMoney", p_cashreturn, 1) m);
END $$;

-- Mid-stay settlement recalled (LeaveHosRecordRules.MidAccountReCall): err 1 when the mark was not carried over,
-- else 0 with its ledger back in the in-hospital tables, the stay back on that mark, settled (INHOSSTATE 1) with
-- the carried totals added, and the settlement no longer mid-stay.
CREATE OR REPLACE FUNCTION PH_MidAccountReCall(p_zyh varchar, p_currentinhosmark integer, p_czy varchar, OUT err integer)
    LANGUAGE plpgsql AS $$
DECLARE
    l record;
    t text;
BEGIN
    SELECT * INTO l FROM H_LEAVEHOS_RECORD WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_currentinhosmark AND MARK = '中途结转';
    IF NOT FOUND OR NOT EXISTS (SELECT 1 FROM H_INHOS_RECORD WHERE INHOSID = p_zyh) THEN
        err := 1;
        RETURN;
    END IF;
    FOREACH t IN ARRAY ARRAY['H_INHOSCHARGE_DETAIL', 'H_INHOSLEECHDOM_RECORD', 'H_INHOSLEECHDOM_DETAIL', 'H_ADVANCE_RECORD', 'P_INHOSSENDLEECHDOM'] LOOP
        EXECUTE format('UPDATE %s SET CURRENTINHOSMARK = $1 WHERE INHOSID = $2 AND CURRENTINHOSMARK > $1', t) USING p_currentinhosmark, p_zyh;
    END LOOP;
    UPDATE H_INHOS_RECORD SET CURRENTINHOSMARK = p_currentinhosmark, INHOSSTATE = 1,
        TOTALCONSUMEMONEY = COALESCE(TOTALCONSUMEMONEY, 0) + COALESCE(l.TOTALCONSUMEMONEY, 0),
        ADVANCEMONEY = COALESCE(ADVANCEMONEY, 0) + COALESCE(l.ADVANCEMONEY, 0),
        BALANCEMONEY = COALESCE(BALANCEMONEY, 0) + COALESCE(l.BALANCEMONEY, 0)
     WHERE INHOSID = p_zyh;
    PERFORM ph_move_to_inhos(p_zyh, p_currentinhosmark);
    UPDATE H_BALANCE_RECORD SET MIDACCOUNTMARK = 0
     WHERE INHOSID = p_zyh AND CURRENTINHOSMARK = p_currentinhosmark AND OPERATETYPE = 1 AND MIDACCOUNTMARK = 1;
    err := 0;
END $$;
