-- Stand-in for the Subiekt side of a podmiot database, in PostgreSQL: T-SQL's + on text, the users
-- and the company, with a sample company, two active users (passwords anna and piotr, uz_Haslo made
-- by the InsERT stand-in's Szyfruj) and an inactive one (jan).
create operator + (leftarg = text, rightarg = text, function = textcat);

create table pd_Uzytkownik (uz_Id int primary key, uz_Imie varchar(50), uz_Nazwisko varchar(50), uz_Haslo varchar(100), uz_Status int);
insert into pd_Uzytkownik values
    (1, 'Anna', 'Nowak', '5A5D5A495A405A4A', 1),
    (2, 'Piotr', 'Zieliński', '5A4C5A4C5A415AB55AB2', 1),
    (3, 'Jan', 'Wiśniewski', '5A565A545A40', 0);

create table pd_Podmiot (pd_Id int primary key, pd_Nazwa varchar(100), pd_NIP varchar(20));
insert into pd_Podmiot values (1, 'Hurtownia Przykładowa Sp. z o.o.', '525-000-00-00');

-- The company already works with the program: Anna has her settlement method and sales rep.
create table zzs_rlh_Uzytkownik (uz_idsub int primary key, uz_prawa boolean not null default false, uz_rozliczanie smallint, uz_ha_id int);
insert into zzs_rlh_Uzytkownik values (1, true, 2, 7);
