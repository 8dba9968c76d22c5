-- The program's objects in the podmiot (PostgreSQL dialect, run through the SQL Server stand-in; safe to run again).
create table if not exists zzs_rlh_Parametr (pa_nazwa varchar(50) primary key, pa_wartosc varchar(250));
insert into zzs_rlh_Parametr values ('pa_operator', 'operator'), ('pa_rozliczenie', '1') on conflict do nothing;

create or replace function zzs_rlh_ParametrPobierz(nazwa text) returns varchar language sql as $$
    select p.pa_wartosc from zzs_rlh_Parametr p where p.pa_nazwa = nazwa
$$;

create or replace function zzs_rlh_ParametrZapisz(nazwa text, wartosc text) returns void language sql as $$
    insert into zzs_rlh_Parametr values (nazwa, wartosc) on conflict (pa_nazwa) do update set pa_wartosc = excluded.pa_wartosc
$$;

-- The program's own users for the login without Sfera; uz_haslo is the password XOR 123 ('JIHO' is '1234').
create table if not exists zzs_rlh_Login (uz_id serial primary key, uz_imie varchar(50), uz_nazwisko varchar(50), uz_login varchar(50) unique,
    uz_haslo varchar(50), uz_up_id smallint, uz_lo_id smallint);
insert into zzs_rlh_Login (uz_imie, uz_nazwisko, uz_login, uz_haslo, uz_up_id, uz_lo_id) values ('Adam', 'Administrator', 'admin', 'JIHO', 1, 1) on conflict do nothing;

create or replace function sp_LoginLista() returns setof zzs_rlh_Login language sql as $$
    select * from zzs_rlh_Login order by uz_login
$$;

-- Settings of each Subiekt user: rights, settlement method and sales rep.
create table if not exists zzs_rlh_Uzytkownik (uz_idsub int primary key, uz_prawa boolean not null default false, uz_rozliczanie smallint, uz_ha_id int);

-- Subiekt users, the active ones unless wszyscy, with their settings.
create or replace function zzs_rlh_UzytkownikLista(wszyscy boolean)
returns table (uz_id int, nazwa text, uz_idsub int, uz_prawa boolean, uz_rozliczanie smallint, uz_ha_id int) language sql as $$
    select u.uz_Id, trim(trim(u.uz_Nazwisko) || ' ' || trim(u.uz_Imie)), u.uz_Id, coalesce(z.uz_prawa, false), z.uz_rozliczanie, z.uz_ha_id
    from pd_Uzytkownik u left join zzs_rlh_Uzytkownik z on z.uz_idsub = u.uz_Id
    where wszyscy or u.uz_Status = 1 order by 2
$$;
