-- Settlement methods of the program (PostgreSQL dialect, run through the SQL Server stand-in; safe to run again).
create table if not exists zzs_rlh_SposobRozliczania (roz_id smallint primary key, roz_sposob varchar(100) not null, roz_aktywny boolean not null default true);
insert into zzs_rlh_SposobRozliczania values
    (1, 'Od sprzedaży', true),
    (2, 'Od marży', true),
    (3, 'Od zapłaconych faktur', true),
    (4, 'Od obrotu (wycofany)', false)
on conflict do nothing;

-- All methods when wszystkie is true, otherwise the active ones.
create or replace function zzs_rlh_SposobRozliczaniaLista(wszystkie boolean)
returns table (roz_id smallint, roz_sposob varchar) language sql as $$
    select s.roz_id, s.roz_sposob from zzs_rlh_SposobRozliczania s where wszystkie or s.roz_aktywny order by s.roz_id
$$;
